/*
 * Registers the app's service, repository, context and view-model implementations in the shared
 * TinyIoC container. Resolve and Container read that same container, so RegisterDependencies must
 * run before RootVM is resolved.
 */
using ClpCore.Platform;
using ClpModel;
using ClpModel.Agents;
using ClpModel.Helpers;
using ClpModel.Repos;
using ClpViewModel;
using TinyIoC;

namespace ClpView.Droid
{
    public static class IocHelper
    {
        public static void RegisterDependencies()
        {
            TinyIoCContainer c = TinyIoCContainer.Current;
            c.Register<IFileSvc, AndroidFileSvc>();
            c.Register<IPrefsSvc, AndroidPrefsSvc>();
            c.Register<PlatformSvcs, AndroidPlatformSvcs>();
			c.Register<IUserPrefs, UserPrefs>();
			c.Register<PCLHelper, AndroidPCLHelper>();
            c.Register<IStartupHelper, StartupHelper>();
            
            c.Register<ProjectMetaDataRepo, SQLiteMetaDataRepository>();
			c.Register<PresentationStateRepository, SQLiteStateRepository>();
			c.Register<ICXPRepository, Clp.Repos.Xml.XmlPackageRepository>();

            c.Register<IContextPersistenceAgent, ContextPersistenceAgent>();

			c.Register<IClpContext, ClpContext>();
			// AsSingleton makes every Resolve<RootVM> return one shared instance, so all views
			// that resolve it work against the same view model state.
			c.Register<RootVM>().AsSingleton();        
		}

		public static RootVM Resolve()
		{
			return TinyIoCContainer.Current.Resolve<RootVM>();
		}

		public static TinyIoCContainer Container
		{
			get
			{
				return TinyIoCContainer.Current;
			}
		}
    }
}
