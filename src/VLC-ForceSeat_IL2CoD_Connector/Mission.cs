/*
 * Mission script that hands each game tick, with itself as context, to the one connector it owns.
 */
using maddox.game;

namespace GarsaTor
{
    public class Mission : AMission
    {
        GarsaTorConnector m_connector = new GarsaTorConnector();

        public override void OnTickGame()
        {
            m_connector.OnTickGame(this);
        }
    }
}
