/*
 * A base IAppResolver whose virtual members supply defaults for subclasses to override. IsMatch
 * declines every package, IsExistSDCardData and DeleteSDCardData report false, and UpSDCardData
 * reports true. Info is write-only and stores the app being handled.
 */
using madb.core;
using NdFramework.Framework.ModuleLex;
using ndUtility.UtilityMethod;
using System.Windows.Forms;

namespace PriviZo.Plugin
{
    public class BasicResolver : IAppResolver
    {
        #region Properties
        /// <summary>
        /// 应用详细信息
        /// </summary>
        public ApplicationInfo Info
        {
            set { minfo = value; }
        }
        #endregion
        #region Virtual Methods

        /// <summary>
        /// 是否能处理此种包格式
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual bool IsMatch(ApplicationInfo info)
        {
            // Returning false means this base class matches no package; a derived resolver has to
            // override this to match anything.
            return false;
        }

        
        #region Events

        public virtual event ProgressChangedHandler OnInstallProgressChanged ;
        #endregion
        public virtual bool IsExistSDCardData()
        {
            return false;
        }

        public virtual bool DeleteSDCardData()
        {
            return false;
        }
        /// <summary>
        /// Unlike its two siblings, this default returns true, so a resolver that does not override
        /// it reports success without doing any work.
        /// </summary>
        public virtual bool UpSDCardData()
        {
            return true;
        }
        #endregion
        #region Fields
        private ApplicationService service;
        private ApplicationInfo minfo;
        #endregion
        #region Functions

        /// <summary>
        /// App数据文件服务器端目录
        /// </summary>
        string remoteRoot;
        #endregion
    }

}
