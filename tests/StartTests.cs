/*
 * Checks the program's state once its message loop runs. The menu is the main and shown form,
 * borderless and full screen, with its background from listmenu's first picture and four image
 * buttons 35 apart. The soft keyboard is off, the music timer runs every 67 seconds, and music.wav
 * plays from the program's folder.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using Xunit;


namespace Dbasic.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartOpensTheMenuFullScreenWithItsButtonsAndMusic()
		{
			Program.Run(program => {
				CEnhancedForm menu=(CEnhancedForm)program.htControls["__main_formmenu"];
				Assert.Same(menu,program.mainForm);
				Assert.Same(menu,program.shownForm);
				Assert.True(menu.Visible);
				Assert.Equal(FormBorderStyle.None,menu.FormBorderStyle);
				Assert.Equal(Screen.PrimaryScreen.Bounds,menu.Bounds);
				Bitmap background=(Bitmap)((System.Collections.ArrayList)program.htControls["__main_listmenu"])[0];
				Assert.Equal(background.GetPixel(5,5),((Bitmap)Program.Get(menu,"backImage")).GetPixel(5,5));
				int[] tops={95,130,165,200};
				for(int i=0;i<4;i++) {
					CEnhancedImageButton button=(CEnhancedImageButton)program.htControls["__main_menu"+(i+1)];
					Assert.Same(menu,button.Parent);
					Assert.Equal(0,button.Left);
					Assert.Equal(tops[i],button.Top);
					Assert.NotNull(Program.Get(button,"image"));
				}
				Assert.False(((Microsoft.WindowsCE.Forms.InputPanel)Program.Get(program,"inputPanel")).Enabled);
				CEnhancedTimer music=(CEnhancedTimer)program.htControls["__main_timermusic"];
				Assert.True(music.Enabled);
				Assert.Equal(67000,music.Interval);
				Assert.Equal("false",b4p.cPPC);
				// The folder of the assembly holding b4p, found from its CodeBase.
				string folder=Path.GetDirectoryName(new System.Uri(typeof(b4p).Assembly.CodeBase).LocalPath);
				Assert.Equal(folder,program.b4pdir);
				Assert.Equal(Path.Combine(folder,"music.wav"),Program.Sound(program));
			});
		}
	}
}
