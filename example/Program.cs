/*
 * Drives the mission offline: each input line sets the game time and, optionally, the player's
 * aircraft angular velocities, then runs one tick. It then prints whether the signal event was set
 * and four doubles read from the shared memory.
 */
using System;
using System.IO.MemoryMappedFiles;
using System.Threading;
using maddox.game;
using maddox.game.world;

namespace GarsaTor
{
    class Program
    {
        static void Main()
        {
            Mission mission = new Mission();
            Player player = new Player();
            mission.GamePlay.m_player = player;

            // OpenExisting throws if the mapping or event doesn't exist yet.
            MemoryMappedViewAccessor view = MemoryMappedFile.OpenExisting("ForceSeatShMem_IL2CoD").CreateViewAccessor();
            EventWaitHandle signal = EventWaitHandle.OpenExisting("ForceSeatShMem_IL2CoD_Signal");

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                double[] numbers = Array.ConvertAll(line.Split(' '), double.Parse);
                mission.Time.m_current = numbers[0];
                // Fewer than four numbers means no aircraft: "3.5" leaves Place() null, while "3.5
                // 0.1 0.2 0.3" supplies three angular velocities.
                player.m_place = numbers.Length < 4 ? null : new AiAircraft { m_angleVel = new double[] { numbers[1], numbers[2], numbers[3] } };
                mission.OnTickGame();

                Console.WriteLine("{0} {1} {2} {3} {4}", signal.WaitOne(0), view.ReadDouble(0), view.ReadDouble(8), view.ReadDouble(16), view.ReadDouble(24));
                // WaitOne(0) only polls, so resetting here lets the next line show whether that
                // tick set the signal.
                signal.Reset();
            }
        }
    }
}
