/*
 * Bundles a loaded project with its materials database, its schema number and an identity tracker
 * created with the package.
 */
using Clp.Materials;

namespace ClpModel
{
    public class Package
    {
        public const int VersionFx14 = 2;

        public Package()
        {
        }

        #region Properties

        public string FilenameWithoutPathOrExtension { get; set; }
        
        public int Schema { get; set; }

        public Project Project { get; set; }

        public MaterialsDB Materials { get; set; }

        private IdentityTracker _idTracker = new IdentityTracker();
        public IdentityTracker IdTracker { get { return _idTracker; } }

        public bool IsEnableAutoCutPartTracking
        {
            get
            {
                // Schema 1 reports false; schema 2 or higher reports true.
                return Schema >= VersionFx14;
            }
        }

        #endregion
    }
}
