/*
 * Declares uninstall progress codes and the IAppResolver contract. IsMatch tests an
 * ApplicationInfo, and UninstallApp returns a nullable result. Three methods check, delete and
 * upgrade temporary SD-card data.
 */
using PriviZo.Serialization;
using System;
using PriviZo.Serialization.AndroidDevice;
using PriviZo.Portable.ADBCommon;

namespace PriviZo.Plugin
{
	/// <summary>
	/// 安装卸载回调类型
	/// </summary>
	public enum UnInstallProgressEnum
	{
		/// <summary>
		/// Because UnInstallFail is -1, the following members count up from it: UnInstalling is 0,
		/// UnInstallSucess is 1 and WaitForConfirm is 2.
		/// </summary>
		UnInstallFail = -1,
		UnInstalling,
		UnInstallSucess,
		WaitForConfirm
	}

	public interface IAppResolver
	{
		
		bool IsMatch(ApplicationInfo info);

        /// <summary>
        /// 卸载应用
        /// </summary>
        /// <param name="isKeepData">是否保留应用数据</param>
        /// <returns>卸载结果</returns>
        Nullable<bool> UninstallApp(bool isKeepData);

		event ProgressChangedHandler OnInstallProgressChanged;

		/// <summary>
		/// 判断SD卡临时数据是否存在
		/// </summary>
		/// <returns></returns>
		bool IsExistSDCardData();

		/// <summary>
		/// 删除SD卡临时数据
		/// </summary>
		/// <returns></returns>
		bool DeleteSDCardData();

		/// <summary>
		/// 升级SD卡临时数据
		/// </summary>
		/// <returns></returns>
		bool UpSDCardData();
	}
}
