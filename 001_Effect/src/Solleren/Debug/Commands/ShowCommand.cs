/*
 * Console sub-commands that enable the FPS, memory-usage and vertex-count display components on
 * the GameMainObject object, one at a time or all together, finding that object by name on each
 * access.
 */
using Solleren.Debug.Commands.Helpers;
using UnityEngine;

namespace Solleren.Debug.Commands
{
    public class ShowCommand : SubCommandSupporter
    {
        private FPSDisplay Fps
        {
            get { return GameObject.Find("GameMainObject").GetComponent<FPSDisplay>(); }
        }


        private MemoryUsageDisplay MemoryUsage
        {
            get { return GameObject.Find("GameMainObject").GetComponent<MemoryUsageDisplay>(); }
        }

        private VertexCountDisplay VertexCount
        {
            get { return GameObject.Find("GameMainObject").GetComponent<VertexCountDisplay>(); }
        }

        public void DoAll()
        {
            Fps.enabled = true;
            MemoryUsage.enabled = true;
            VertexCount.enabled = true;
            // Only DoAll calls Counting after enabling the vertex display; DoVertex enables it
            // without that call.
            VertexCount.Counting();
        }

        public void DoFps()
        {
            Fps.enabled = true;
        }

        public void DoMemory()
        {
            MemoryUsage.enabled = true;
        }

        public void DoVertex()
        {
            VertexCount.enabled = true;
        }

    }
}
