/*
 * Per-project settings: a name and how cut counts are tracked.
 */
using ClpCore;

namespace ClpModel
{
    public class ProjectSettings
    {
        #region Properties

        public string Name { get; set; }

        public CutCountTrackingMethod CutTrackingMethod { get; set; }

        #endregion
    }
}
