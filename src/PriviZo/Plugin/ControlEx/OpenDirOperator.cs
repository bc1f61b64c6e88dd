/*
 * A list-view row action for opening the install directory, which keeps its owner and reports a
 * fixed 20 by 20 size.
 */
using GDIControlLib.Controls;
using System.Drawing;
using System.Windows.Forms;
using PriviZo.Utility;

namespace PriviZo.Plugin.ControlEx
{
	public class OpenDirOperator : ListViewOperatorBase
	{
		private PowerfulListView mOwner;

		private Size mSize = new Size(20, 20);

		
		public OpenDirOperator(PowerfulListView owner)
		{
			mOwner = owner;
			base.ToolTip = "打开安装目录";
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
