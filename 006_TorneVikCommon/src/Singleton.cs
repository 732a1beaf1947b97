using System.Linq;

namespace TorneVik.Common
{
    /// <summary>
    /// Classes derived from this class will automatically create a singleton
    /// instance of the derived class with no additional code required.
    /// </summary>
    public abstract class Singleton<T> where T : class, new()
    {
        /// <summary>
        /// Every access goes through the service factory, so the instance comes from whatever that
        /// factory returns for T.
        /// </summary>
        public static T Instance
        {
            get
            {
                return CommonServiceFactory.GetService<T>();
            }
        }

        protected Singleton()
        {
        }
    }
}
