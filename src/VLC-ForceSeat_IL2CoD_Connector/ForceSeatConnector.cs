/*
 * Sends the player's aircraft motion to another process through a named shared-memory block and a
 * named event. The constructor creates or opens both, sizing the memory to Data. OnTickGame
 * throttles itself by mission time, fills Data, writes it at offset 0, then sets the event.
 */
using maddox.game;
using maddox.game.world;
using part;
using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;
using System.Threading;

namespace GarsaTor
{
    public class GarsaTorConnector
    {
        const string SH_MEM_NAME = "ForceSeatShMem_IL2CoD";
        const string SH_MEM_SIGNAL = "ForceSeatShMem_IL2CoD_Signal";

        /// <summary>
        /// Ticks are skipped until mission time passes this value, so starting at zero lets the
        /// first later tick send.
        /// </summary>
        double m_nextMsgTime = 0;

        MemoryMappedFile m_mmf;
        EventWaitHandle m_signal;
        MemoryMappedViewAccessor m_view;

        Data m_data;

        public GarsaTorConnector()
        {
            m_mmf = MemoryMappedFile.CreateOrOpen(SH_MEM_NAME, Marshal.SizeOf(typeof(Data)));
            m_view = m_mmf.CreateViewAccessor();

            // The event is manual-reset, so it stays signaled after Set until something resets it;
            // this class only sets it.
            m_signal = new EventWaitHandle(false, EventResetMode.ManualReset, SH_MEM_SIGNAL);
        }

        public void OnTickGame(AMission mission)
        {
            if (mission.Time.current() > m_nextMsgTime)
            {
                // For example, a send at 10.000 s skips every tick up to 10.025 s.
                m_nextMsgTime = mission.Time.current() + 25e-3; // limit packet rate to 40hz, 25ms

                if (mission.GamePlay.gpPlayer() != null && mission.GamePlay.gpPlayer().Place() != null)
                {
                    Player p = mission.GamePlay.gpPlayer();

                    AiAircraft aircraft = p.Place() as AiAircraft;
                    if (aircraft != null)
                    {
                        m_data.Time = mission.Time.current();
                        // All three values are components 0, 1 and 2 of one angular-velocity
                        // parameter.
                        m_data.Yaw   = aircraft.getParameter(part.ParameterTypes.Z_AngleVel_TrueWind, 0);
                        m_data.Pitch = aircraft.getParameter(part.ParameterTypes.Z_AngleVel_TrueWind, 1);
                        m_data.Roll  = aircraft.getParameter(part.ParameterTypes.Z_AngleVel_TrueWind, 2);

                        if (m_view != null)
                        {
                            m_view.Write(0, ref m_data);
                            m_signal.Set();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sequential layout keeps the four doubles in declared order, 32 bytes, which is the size
        /// the mapping was created with.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct Data
        {
            public double Time;

            public double Yaw;
            public double Pitch;
            public double Roll;
        }
    }
}
