/*
 * Checks the menu screens by raising their buttons' Click through Control.OnClick, then checks
 * each screen with AssertShown. Quitting and answering No to the error dialog must dispose the
 * forms and empty htControls. An error must pause the running timers while its dialog is open, and
 * Yes must restart only those.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using Xunit;


namespace Dbasic.Tests
{
	public class MenuTests
	{
		/// <summary>
		/// A screen counts as shown when its form is shownForm and visible, and each named button
		/// sits on that form at Left 0.
		/// </summary>
		static void AssertShown(b4p program,string form,params string[] buttons)
		{
			Assert.Same(program.htControls[form],program.shownForm);
			Assert.True(program.shownForm.Visible);
			foreach(string button in buttons) {
				Assert.Same(program.shownForm,((Control)program.htControls[button]).Parent);
				Assert.Equal(0,((Control)program.htControls[button]).Left);
			}
		}

		[Fact]
		public void PlaySlidesTheMenuOutAndTheLevelButtonsIn()
		{
			Program.Run(program => {
				Program.Click(program,"__main_menu1");
				AssertShown(program,"__main_formlevel","__main_menu6","__main_menu7","__main_menu8");
				Assert.False(((Form)program.htControls["__main_formmenu"]).Visible);
				Assert.Equal(-240,((Control)program.htControls["__main_menu1"]).Left);
				// The level buttons are stacked 50 apart.
				Assert.Equal(new[] {80,130,180},new[] {6,7,8}.Select(i => ((Control)program.htControls["__main_menu"+i]).Top));
			});
		}

		[Fact]
		public void OptionsTurnSoundsAndMusicOffAndOnThenBackReturnsToTheMenu()
		{
			Program.Run(program => {
				Program.Click(program,"__main_menu2");
				AssertShown(program,"__main_formoptions","__main_menu9");
				CheckBox sounds=(CheckBox)program.htControls["__main_option1"];
				Assert.Equal("Désactiver les sons d'ambiance",sounds.Text);
				Assert.Equal("Désactiver la musique",((CheckBox)program.htControls["__main_option2"]).Text);
				// OnClick on a CheckBox also toggles Checked, so the box and g_sound_on change
				// together: checked means sounds off.
				Program.Click(program,"__main_option1");
				Assert.Equal("false",Program.Get(program,"var__main_g_sound_on"));
				Assert.True(sounds.Checked);
				Program.Click(program,"__main_option1");
				Assert.Equal("true",Program.Get(program,"var__main_g_sound_on"));

				Timer music=(Timer)program.htControls["__main_timermusic"];
				// Turning music off stops its timer and plays silence.wav, which cuts off the
				// music still playing; turning it on plays music.wav again.
				Program.Click(program,"__main_option2");
				Assert.False(music.Enabled);
				Assert.EndsWith("/silence.wav",Program.Sound(program));
				Program.Click(program,"__main_option2");
				Assert.True(music.Enabled);
				Assert.EndsWith("/music.wav",Program.Sound(program));

				Program.Click(program,"__main_menu9");
				AssertShown(program,"__main_formmenu","__main_menu1","__main_menu2","__main_menu3","__main_menu4");
			});
		}

		[Fact]
		public void AboutShowsItsTextAndBackReturnsToTheMenu()
		{
			Program.Run(program => {
				Program.Click(program,"__main_menu3");
				AssertShown(program,"__main_formpropos","__main_menu5");
				Label about=(Label)program.htControls["__main_propos"];
				Assert.Contains("a été developpé par",about.Text);
				Assert.Equal(new System.Drawing.Rectangle(30,80,190,134),about.Bounds);
				Assert.Equal(218,((Control)program.htControls["__main_menu5"]).Top);
				Program.Click(program,"__main_menu5");
				AssertShown(program,"__main_formmenu","__main_menu1","__main_menu2","__main_menu3","__main_menu4");
			});
		}

		[Fact]
		public void QuitClosesTheMainFormAndReleasesEverything()
		{
			Program.Run(program => {
				// Taken before quitting, because quitting empties htControls.
				Form level=(Form)program.htControls["__main_formlevel"];
				Timer music=(Timer)program.htControls["__main_timermusic"];
				Program.Click(program,"__main_menu4");
				Assert.True(program.quitFlag);
				Assert.True(program.mainForm.IsDisposed);
				Assert.True(level.IsDisposed);
				Assert.False(music.Enabled);
				Assert.Empty(program.htControls);
			});
		}

		[Fact]
		public void AnErrorPausesTheRunningTimersAndYesRestartsOnlyThose()
		{
			Program.Run(program => {
				Timer music=(Timer)program.htControls["__main_timermusic"];
				Timer game=(Timer)program.htControls["__game_timer1"];
				bool pausedWhileOpen=false;
				// The callback runs while the dialog is open and records whether both timers are
				// paused. Only the music timer was running, so only it restarts after Yes, and
				// ShowError returns false.
				Program.Answer(DialogResult.Yes,() => pausedWhileOpen=!music.Enabled && !game.Enabled);
				Assert.False(program.ShowError(new Exception("boom"),"__main_timermusic_tick"));
				Assert.True(pausedWhileOpen);
				Assert.True(music.Enabled);
				Assert.False(game.Enabled);
				Assert.False(program.quitFlag);
			});
		}

		[Fact]
		public void AnErrorAnsweredNoEndsTheProgram()
		{
			Program.Run(program => {
				Program.Answer(DialogResult.No,() => {});
				// No makes ShowError return true and ends the program as the Quit button does.
				Assert.True(program.ShowError(new Exception("boom"),"__main_menu1_click"));
				Assert.True(program.quitFlag);
				Assert.True(program.mainForm.IsDisposed);
				Assert.Empty(program.htControls);
			});
		}
	}
}
