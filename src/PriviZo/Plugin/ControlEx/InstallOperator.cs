/*
 * A list-view row action for installing, which keeps its owner and tooltip and always reports a
 * fixed 20 by 20 size.
 */
using GDIControlLib.Controls;
using System.Drawing;
using System.Windows.Forms;
using PriviZo.Utility;
using GDIControlLib;

namespace PriviZo.Plugin.ControlEx
{
	public class InstallOperator : ListViewOperatorBase
	{
		private PowerfulListView mOwner;

		private Size mSize = new Size(20, 20);

		
		public InstallOperator(PowerfulListView owner)
		{
			mOwner = owner;
			base.ToolTip = "安装";
		}

		
		public override Size Size
		{
			get
			{
				return mSize;
			}
		}
	}
}
