// Stand-in for the mission-script API of the host game IL-2 Sturmovik: Cliffs of Dover, which can't be had here.
namespace maddox.game
{
    public class Time
    {
        public double m_current;

        public double current()
        {
            return m_current;
        }
    }

    public class GamePlay
    {
        public Player m_player;

        public Player gpPlayer()
        {
            return m_player;
        }
    }

    public class Player
    {
        public world.AiActor m_place;

        public world.AiActor Place()
        {
            return m_place;
        }
    }

    public class AMission
    {
        public Time Time = new Time();
        public GamePlay GamePlay = new GamePlay();

        public virtual void OnTickGame()
        {
        }
    }
}

namespace maddox.game.world
{
    public class AiActor
    {
    }

    public class AiAircraft : AiActor
    {
        public double[] m_angleVel;

        public double getParameter(part.ParameterTypes type, int subtype)
        {
            return m_angleVel[subtype];
        }
    }
}

namespace part
{
    public enum ParameterTypes
    {
        Z_AngleVel_TrueWind
    }
}
