// Stand-in for FormLib, an outside library that cannot be had here. FullScreen makes the form
// borderless over the whole screen; the device's menu bar and task bar, which its two flags keep
// or hide there, do not exist on a desktop.
using System.Windows.Forms;


namespace FormLib
{
	public class FormLib
	{
		private Form form;

		public FormLib(Form form,object owner)
		{
			this.form=form;
		}

		public void FullScreen(bool showMenu,bool hideTaskBar)
		{
			form.FormBorderStyle=FormBorderStyle.None;
			form.Bounds=Screen.PrimaryScreen.Bounds;
		}
	}
}
