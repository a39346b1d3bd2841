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
        /// <summary>
        /// This must run before Resolve or any other lookup through Container.
        /// </summary>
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
			// In TinyIoC a concrete-type registration is rebuilt per Resolve unless marked.
			// AsSingleton makes every Resolve return one shared RootVM.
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
namespace TinyIoC 
{
	using System.Linq;
	public class SafeDictionary<TKey, TValue> : System.IDisposable
	{	
		private readonly object _Padlock = new object();
		private readonly System.Collections.Generic.Dictionary<TKey, TValue> _Dictionary = new System.Collections.Generic.Dictionary<TKey, TValue>();
		
		public TValue this[TKey key]
		{
			// Replacing a value disposes the old one if it is IDisposable. Remove and Clear drop
			// values without disposing them.
			set 
			{
				lock (_Padlock)
				{
					TValue current;
					if (_Dictionary.TryGetValue(key, out current))
					{
						if (current is System.IDisposable)
							((System.IDisposable)current).Dispose();
					}
		
					_Dictionary[key] = value;
				}
			}
		}				
		
		public bool TryGetValue(TKey key, out TValue value)
		{
			lock(_Padlock)
			{
				return _Dictionary.TryGetValue(key, out value);
			}
		}				
		
		public bool Remove(TKey key)
		{
			lock(_Padlock)
			{
				return _Dictionary.Remove(key);
			}
		}			
		
		public void Clear()
		{
			lock(_Padlock)
			{
				_Dictionary.Clear();
			}
		}			
		
		public System.Collections.Generic.IEnumerable<TKey> Keys
		{
			get
			{
				// This returns the live key collection outside the lock; enumerate it only while
				// no other thread writes.
				return this._Dictionary.Keys;
			}
		}
		
		public void Dispose()
		{
			lock(_Padlock)
			{
				// Every IDisposable value is disposed, but the entries stay in the dictionary.
				foreach (var item in _Dictionary.Values.Where(item => item is System.IDisposable).Select(item => item as System.IDisposable))
					item.Dispose();
			}
			
			System.GC.SuppressFinalize(this);
		}			
	}
}
namespace TinyIoC
{
	using System;
	using System.IO;
	using System.Reflection;
	using System.Linq;
	public static class AssemblyExtensions
	{
		/// <summary>
		/// A missing file or an unsupported assembly yields an empty array. A partial load returns
		/// the types that did load, with the null slots for failed ones dropped.
		/// </summary>
		public static Type[] SafeGetTypes(this Assembly assembly)
		{
			try
			{
				return assembly.GetTypes();
			}
			catch (FileNotFoundException)
			{
			    return new Type[0];						
			}
			catch (NotSupportedException)
			{
			    return new Type[0];
			}
			catch (ReflectionTypeLoadException tlex)
			{
                return tlex.Types.Where(t => t != null).ToArray();
			}
		}
	}
}
