/*
 * Runs a two-paddle ball game with sliding-button menus, and one class owns every form, timer,
 * bitmap and game variable. The constructor registers named handlers in htSubs, builds controls
 * into htControls through initialize, creates two-slot arrays in _globals, shows the menu through
 * __main_app_start, then runs the message loop on shownForm. A level button sets paddle and ball
 * speeds and calls __game_start_game. Three timers drive play: timer1 moves the ball and the
 * computer paddle, timer2 plays the end animation, and timer3 places a star. Game state is held in
 * strings formatted and parsed with the en-US culture, and an empty string reads as zero.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.IO;
using System.Globalization;
using Dbasic.EnhancedControls;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WindowsCE.Forms;
using ImageLib;
using System.Reflection;
using FormLib;


namespace Dbasic
{
    /// <summary>
    /// Holds all program state as instance fields. Main creates one instance, and because the
    /// constructor itself runs the message loop, that instance lasts for the whole run.
    /// </summary>
    public class b4p
    {
		/// <summary>
		/// Every number and bool in the game is parsed and formatted with this en-US culture, so
		/// the decimal point stays "." whatever the device locale. Speeds such as "8.25" or "-1.65"
		/// depend on that round trip.
		/// </summary>
		public static CultureInfo cul = new CultureInfo("en-US",false);
		/// <summary>
		/// The usable play height is taken as screen height minus 52*scaleY. For example, 320 - 52
		/// = 268 with scaleY at 1.
		/// </summary>
		public static double scaleX = 1;
		public static double scaleY = 1;
		/// <summary>
		/// These divide physical screen pixels into layout units, as in Width/fixX/2 for the centre
		/// column. They also multiply layout units back into pixels, as in Left = m*fixX for the
		/// sliding buttons. Both start at 1.
		/// </summary>
		public static double fixX = 1;
		public static double fixY = 1;
		/// <summary>
		/// The constructor sets this to true before initialize runs.
		/// </summary>
		public static bool autoScale = false;

        /// <summary>
        /// ShowError, CloseProgram and __main_menu4_click read this field. When it is null, menu4
        /// calls CloseProgram instead of closing a form, and CloseProgram closes every form because
        /// none matches it.
        /// </summary>
        public CEnhancedForm mainForm;
		/// <summary>
		/// The constructor passes this form to Application.Run. If it is still null after
		/// __main_app_start, no message loop starts and Main returns. CloseProgram sets it to null.
		/// </summary>
		public CEnhancedForm shownForm;
		public CEnhancedObject CEnhancedObject;
		/// <summary>
		/// Maps each handler name to its delegate and is filled by initialize. Hashtable.Add throws
		/// on a duplicate key, so every name must be unique.
		/// </summary>
		public System.Collections.Hashtable htSubs=new System.Collections.Hashtable();
		/// <summary>
		/// __main_app_start and __game_start_game reset this colour and foreBrush to the same ARGB
		/// value they use for the erase brushes.
		/// </summary>
		public Color transColor=Color.Violet;
		public SolidBrush foreBrush=new SolidBrush(Color.Violet);
		/// <summary>
		/// Registry of every named control, timer, image list and graphics object. Runtime objects
		/// are stored under their field names, so ShowError can pause the timers and CloseProgram
		/// can dispose the contents.
		/// </summary>
		public CHtControls htControls=new CHtControls();
		public System.Collections.CaseInsensitiveComparer caseNotCompare;
		public System.Collections.Comparer caseCompare;
		public CCompareNumbers numbersCompare;
		/// <summary>
		/// Set once the program is closing. ShowError then returns true at once without showing a
		/// dialog, and CloseProgram sets it before tearing anything down.
		/// </summary>
		public bool quitFlag=false;
		public System.Text.ASCIIEncoding ae=new System.Text.ASCIIEncoding();
		public string sender="";
		private Other Other;
		private string[] localVars;
		public string dateFormat = "MM/dd/yyyy";
		public string timeFormat = "HH:mm";
		public string b4pdir;
		public static string cPPC;
		/// <summary>
		/// Set by the constructor to the thread that builds the forms and runs the message loop.
		/// </summary>
		public System.Threading.Thread tdRunning;
		public Exception lastError;
		/// <summary>
		/// Open streams keyed by name. CloseProgram closes each one and then clears the table.
		/// </summary>
		public System.Collections.Hashtable htStreams=new System.Collections.Hashtable();
		/// <summary>
		/// One shared generator supplies both the star timer's random interval and the star's
		/// random position.
		/// </summary>
		private Random rnd=new Random();
		/// <summary>
		/// Soft input panel, switched off by __main_app_start.
		/// </summary>
		private InputPanel inputPanel=new InputPanel();
		private string[] var__main_args;
		private CEnhancedForm __main_formpropos;
		private CEnhancedLabel __main_propos;
		private CEnhancedImageButton __main_menu5;
		private CEnhancedForm __main_formmenu;
		/// <summary>
		/// Replays the menu music. __main_app_start sets its interval to 67000 ms, and
		/// __main_option2_click switches it on and off.
		/// </summary>
		private CEnhancedTimer __main_timermusic;
		/// <summary>
		/// Menu images loaded by initialize. Index 0 is the background shared by the four menu
		/// forms, and indexes 1 to 10 are button images.
		/// </summary>
		private ArrayList __main_listmenu;
		private CEnhancedImageButton __main_menu4;
		private CEnhancedImageButton __main_menu3;
		private CEnhancedImageButton __main_menu2;
		private CEnhancedImageButton __main_menu1;
		private CEnhancedForm __main_formoptions;
		private CEnhancedCheckBox __main_option2;
		private CEnhancedCheckBox __main_option1;
		private CEnhancedImageButton __main_menu9;
		private CEnhancedForm __main_formlevel;
		private CEnhancedImageButton __main_menu8;
		private CEnhancedImageButton __main_menu7;
		private CEnhancedImageButton __main_menu6;
		private CEnhancedForm __game_formgame;
		private CEnhancedTimer __game_timer3;
		private CEnhancedTimer __game_timer2;
		/// <summary>
		/// Ten digit images in which index n holds the image for digit n. __game_init_score indexes
		/// it directly with computed digits.
		/// </summary>
		private ArrayList __game_listscore;
		/// <summary>
		/// Seven game images read by fixed index: 0 background, 1 and 2 paddles, 3 ball, 4 and 5
		/// end banners, 6 star.
		/// </summary>
		private ArrayList __game_listgame;
		private CEnhancedTimer __game_timer1;
		private ImageLib.Brush __main_erasebrush;
		private FormLib.FormLib __main_flbmenu;
		/// <summary>
		/// Draws onto FormGame. Each moving object is erased with FillRectangle at its old
		/// rectangle, moved, and drawn again, and __game_screen_refresh then refreshes the whole
		/// play area.
		/// </summary>
		private Drawer __game_drawer;
		private ImageLib.Brush __game_erasebrush;
		/// <summary>
		/// Bottom paddle, 40 by 20 pixels, positioned by the touch handlers.
		/// </summary>
		private ImageLib.Rectangle __game_player1dest;
		private ImageLib.Bitmap __game_bmpplayer1;
		private ImageLib.Rectangle __game_player1src;
		/// <summary>
		/// Top paddle, 40 by 20 pixels, which timer1 moves toward the ball.
		/// </summary>
		private ImageLib.Rectangle __game_player2dest;
		private ImageLib.Bitmap __game_bmpplayer2;
		private ImageLib.Rectangle __game_player2src;
		/// <summary>
		/// Ball rectangle, 10 by 10 pixels. Its X plus 5 is the ball centre used in every paddle
		/// calculation.
		/// </summary>
		private ImageLib.Rectangle __game_balldest;
		private ImageLib.Bitmap __game_bmpball;
		private ImageLib.Rectangle __game_ballsrc;
		private ImageLib.Bitmap __game_bmp1a;
		private ImageLib.Bitmap __game_bmp1b;
		/// <summary>
		/// Source and destination rectangles for the four 50 by 25 score digits, rebuilt by
		/// __game_init_score.
		/// </summary>
		private ImageLib.Rectangle __game_score2adest;
		private ImageLib.Rectangle __game_score2asrc;
		private ImageLib.Rectangle __game_score2bdest;
		private ImageLib.Rectangle __game_score2bsrc;
		private ImageLib.Bitmap __game_bmp2a;
		private ImageLib.Bitmap __game_bmp2b;
		private ImageLib.Rectangle __game_score1adest;
		private ImageLib.Rectangle __game_score1asrc;
		private ImageLib.Rectangle __game_score1bdest;
		private ImageLib.Rectangle __game_score1bsrc;
		private FormLib.FormLib __game_flbgame;
		/// <summary>
		/// Banner rectangles are 25 by 240 pixels and start just off the left edge; timer2 slides
		/// them in at the end of a match.
		/// </summary>
		private ImageLib.Rectangle __game_loosedest;
		private ImageLib.Bitmap __game_bmploose;
		private ImageLib.Rectangle __game_loosesrc;
		private ImageLib.Bitmap __game_bmpwin;
		private ImageLib.Rectangle __game_winsrc;
		private ImageLib.Rectangle __game_windest;
		private ImageLib.Bitmap __game_bmpstar;
		private ImageLib.Rectangle __game_stardest;
		private ImageLib.Rectangle __game_starsrc;
		/// <summary>
		/// After _globals runs this holds a string[2] with the star's X and Y, read by the
		/// mousedown hit test. At -15 or -20 the star's 15-pixel box lies wholly at negative
		/// coordinates, where touches cannot land.
		/// </summary>
		private object var__game_s_pos;
		/// <summary>
		/// Pixels the top paddle moves per timer1 tick. The level buttons set it to "2", "5" or
		/// "10".
		/// </summary>
		private string var__game_p2_speed="";
		/// <summary>
		/// After _globals runs this holds a string[2]. Slot [0] is horizontal speed in pixels per
		/// timer1 tick. Slot [1] is vertical speed, and a positive value moves the ball up because
		/// timer1 subtracts it from Y.
		/// </summary>
		private object var__game_b_speed;
		/// <summary>
		/// Candidate paddle X computed by the mousemove handler before its bounds check.
		/// </summary>
		private string var__game_p1_dep="";
		/// <summary>
		/// "true" while a rally's timers run. "false" or "" lets the next touch start play.
		/// </summary>
		private string var__game_g_onplay="";
		/// <summary>
		/// Points of the bottom player, stored as a double formatted with cul. Reaching exactly
		/// "21" ends the match.
		/// </summary>
		private string var__game_g_score1="";
		/// <summary>
		/// Set to "true" when the end animation finishes, so the next touch on FormGame returns to
		/// the main menu.
		/// </summary>
		private string var__game_p1_menu="";
		private string var__game_s_display="";
		private string var__game_s_nb="";
		/// <summary>
		/// Distance from the paddle's left edge to where the finger went down. The paddle keeps
		/// that grip while dragged.
		/// </summary>
		private string var__game_p1_sx="";
		/// <summary>
		/// "true" after the star is touched. Until the next paddle hit sets it back to "false",
		/// timer1 adds 10 pixels per tick to the ball's vertical travel.
		/// </summary>
		private string var__game_s_touch="";
		/// <summary>
		/// Tick counters for the three game timers, reset to "0" by __game_init_game. Timer2 and
		/// timer3 branch on their counter's value.
		/// </summary>
		private string var__game_g_tick1="";
		private string var__game_g_tick2="";
		private string var__game_g_tick3="";
		private string var__game_g_score2="";
		/// <summary>
		/// "true" when the bottom player won the last point. __game_init_game uses it to choose
		/// which paddle serves and in which direction.
		/// </summary>
		private string var__game_p1_win="";
		/// <summary>
		/// Music and sound switches, both set to "true" by __main_app_start and toggled by the two
		/// option handlers.
		/// </summary>
		private string var__main_g_music_on="";
		/// <summary>
		/// This level value is not assigned anywhere in the shown code.
		/// </summary>
		private string var__main_g_level="";
		private string var__main_g_sound_on="";


        /// <summary>
        /// Everything, including the message loop, runs inside the constructor, so the new instance
        /// is not kept in a variable.
        /// </summary>
        [MTAThread]
		static void Main(string[] args)
		{
			new b4p(args);
		}


		/// <summary>
		/// Attaches the handler named subName to eventName on the object stored under name. Objects
		/// implementing IEnhancedControl wire the handler themselves, and any other object goes
		/// through CEnhancedObject along with its name.
		/// </summary>
		private void AddRuntimeEvent(string name,string eventName,string subName)
		{
			if(htControls[name] is IEnhancedControl) {
				((IEnhancedControl)htControls[name]).AddRunTimeEvent(eventName,subName);
				return;
			}
			CEnhancedObject.AddRunTimeEvent(htControls[name],name,eventName,subName);
		}


		/// <summary>
		/// Equality that treats "" and "0" as equal in either order, so an unset variable counts as
		/// zero. ("", "0") and ("0", "") both give true, while ("0", "00") gives false because
		/// every other pair is compared as plain strings.
		/// </summary>
		public bool CompareEqual(string lSide,string rSide)
		{
			if((lSide=="" && rSide=="0") || (lSide=="0" && rSide==""))
				return true;
			return lSide==rSide;
		}


		/// <summary>
		/// One-sided version: only an empty left side matches a right side of "0".
		/// LCompareEqual("", "0") is true, but LCompareEqual("0", "") is false.
		/// </summary>
		public bool LCompareEqual(string lSide,string rSide)
		{
			if(lSide=="" && rSide=="0")
				return true;
			return lSide==rSide;
		}


		/// <summary>
		/// Mirror of LCompareEqual: only a left side of "0" matches an empty right side.
		/// </summary>
		public bool RCompareEqual(string lSide,string rSide)
		{
			if(lSide=="0" && rSide=="")
				return true;
			return lSide==rSide;
		}


		/// <summary>
		/// Reports an exception from the handler subName and asks whether to continue. It returns
		/// true when the program is quitting, either already or because No was chosen, and false
		/// after Yes.
		/// </summary>
		public bool ShowError(Exception ex,string subName)
		{
			Cursor.Current=Cursors.Default;
			if(quitFlag)
				return true;
			// Running timers are paused while the modal dialog waits, so their handlers do not
			// fire behind it. Only the timers that were running are remembered, so Yes restarts
			// exactly those and leaves stopped ones stopped.
			ArrayList stoppedTimers=new ArrayList();
			foreach(DictionaryEntry entry in htControls) {
				object control=entry.Value;
				if(control is System.Windows.Forms.Timer && ((System.Windows.Forms.Timer)control).Enabled) {
					((System.Windows.Forms.Timer)control).Enabled=false;
					stoppedTimers.Add(control);
				}
			}
			// Yes is the default button. Choosing No sets quitFlag before closing mainForm, so
			// errors raised during shutdown return at once.
			if(MessageBox.Show("An error occurred on sub "+subName+".\r\n\r\n"+ex.Message+"\r\nContinue?","Basic4ppc",
				MessageBoxButtons.YesNo,MessageBoxIcon.Error,
				MessageBoxDefaultButton.Button1)==DialogResult.No) {
				quitFlag=true;
				if(mainForm!=null)
					mainForm.Close();
				return true;
			}
			foreach(System.Windows.Forms.Timer timer in stoppedTimers)
				timer.Enabled=true;
			return false;
		}


		/// <summary>
		/// Tears down everything registered. It sets quitFlag, clears the reverse name table, and
		/// closes every stream. It then closes every form except mainForm, stops timers and
		/// disposes whatever is IDisposable. Exceptions from Dispose are swallowed so one failing
		/// object does not stop the rest, and both tables end empty.
		/// </summary>
		public void CloseProgram()
		{
			quitFlag=true;
			shownForm=null;
			// Emptied only when it exists, since this reverse table maps runtime objects back to
			// their names.
			if(CEnhancedObject.htShemotAzamim!=null)
				CEnhancedObject.htShemotAzamim.Clear();
			foreach(DictionaryEntry entry in htStreams)
				((IStream)entry.Value).Close();
			htStreams.Clear();
			foreach(DictionaryEntry entry in htControls) {
				object control=entry.Value;
				if(control is CEnhancedForm && control!=mainForm)
					((CEnhancedForm)control).Close();
				else if(control is System.Windows.Forms.Timer)
					((System.Windows.Forms.Timer)control).Enabled=false;
				try {
					if(control is IDisposable)
						((IDisposable)control).Dispose();
				}
				catch {
				}
			}
			htControls.Clear();
			GC.Collect();
			Cursor.Current=Cursors.Default;
		}


		/// <summary>
		/// Builds and runs the whole program. Any exception escaping setup or the message loop is
		/// shown once in a dialog, and the constructor then returns, which ends Main.
		/// </summary>
		public b4p(string[] args)
		{
			try {
				CEnhancedObject=new CEnhancedObject(this);
				Other=new Dbasic.Other(this);
				tdRunning=System.Threading.Thread.CurrentThread;
				// CodeBase is a URI, so the directory starts with "file:\" on Windows and "file:" then
				// the rooted path under Mono. "file:\" or "file:" is cut off to leave a plain path.
				b4pdir=Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
				// cPPC stays "true" unless the directory carried the file: prefix and the platform
				// is not WinCE.
				cPPC="true";
				if(b4pdir.StartsWith("file:")) {
					b4pdir=b4pdir.Remove(0,b4pdir.StartsWith("file:\\")?6:5);
					if(Environment.OSVersion.Platform!=PlatformID.WinCE) {
						cPPC="false";	//Debug mode, not running on device
					}
				}

				var__main_args=args;

				autoScale=true;
				// The order matters. initialize creates every control the later steps touch,
				// _globals creates the arrays the game code casts to string[], and
				// __main_app_start configures and shows the first menu form.
				this.initialize();
				this._globals();
				this.__main_app_start();
				// When no form was assigned, no message loop starts and the constructor falls
				// through.
				if(this.shownForm!=null) {
					Application.Run(shownForm);
				}
			}
			catch(Exception ex) {
				MessageBox.Show("Error loading program.\n"+ex.Message,"Basic4ppc",
					MessageBoxButtons.OK,MessageBoxIcon.Error,
					MessageBoxDefaultButton.Button1);
			}
		}
		// ---------------GLOBALS--------
		private string _globals()
		{
			// Every later access casts these fields to string[], so game code running before this
			// line would throw. The slots start null, and readers treat null as 0.
			var__game_s_pos=new string[2];
			var__game_b_speed=new string[2];
			return "";
		}


		/// <summary>
		/// Resets one rally after a point, or at the start of a match. It stops all three timers,
		/// clears the play and star flags and counters, and zeroes horizontal speed. It redraws the
		/// score, re-centres both paddles, places the ball at the serving paddle, hides the star
		/// and refreshes. Play resumes only when the next touch re-enables the timers in
		/// __game_formgame_mousedown.
		/// </summary>
		private string __game_init_game()
		{
		string __game_init_gameRet="";

			try {
			__game_timer1.Enabled=bool.Parse("false".ToLower(cul));
			__game_timer2.Enabled=bool.Parse("false".ToLower(cul));
			__game_timer3.Enabled=bool.Parse("false".ToLower(cul));
			var__game_g_onplay="false";
			var__game_g_tick1="0";
			var__game_g_tick2="0";
			var__game_g_tick3="0";
			((string[])var__game_b_speed)[0]= "0";
			var__game_s_display="false";
			var__game_s_touch="false";
			Other.Sound(Path.Combine(b4pdir,b4pdir+"\\silence.wav"));
			// Runs before the paddle and ball redraws, so the digits show the score timer1 has
			// just changed.
			__game_init_score();
			// The old rectangle is erased before the coordinates change; otherwise the paddle
			// image would stay at its previous place. The same erase, move, draw order repeats for
			// every object below.
			__game_drawer.FillRectangle(__game_erasebrush.Value,__game_player1dest.Value);
			// Centres the 40-pixel paddle. On a 240-pixel screen with fixX at 1, X = 120 - 20 =
			// 100. Y sits 30 above the usable bottom, for example 268 - 30 = 238.
			__game_player1dest.X=(int)(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/fixX/2-20);
			__game_player1dest.Y=(int)((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height-52*scaleY)/fixY-30);
			__game_drawer.DrawImage1(__game_bmpplayer1.Value,__game_player1src.Value,
				__game_player1dest.Value,bool.Parse("true".ToLower(cul)));
			__game_drawer.FillRectangle(__game_erasebrush.Value,__game_player2dest.Value);
			__game_player2dest.X=(int)(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/fixX/2-20);
			__game_player2dest.Y=10;
			__game_drawer.DrawImage1(__game_bmpplayer2.Value,__game_player2src.Value,
				__game_player2dest.Value,bool.Parse("true".ToLower(cul)));
			__game_drawer.FillRectangle(__game_erasebrush.Value,__game_balldest.Value);
			// Centres the 10-pixel ball: 120 - 5 = 115 on a 240-pixel screen.
			__game_balldest.X=(int)(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/fixX/2-5);
			// The side that won the last point serves. After a bottom win the ball starts 15 above
			// player 1 and its vertical speed is forced positive, which is upward. Otherwise it
			// starts 35 below player 2's top and the speed is forced negative. A level speed of
			// "10" becomes "10" or "-10", and a null slot reads as 0.
			if(var__game_p1_win.ToLower(cul)=="true") {
				__game_balldest.Y=(int)(__game_player1dest.Y-15);
				((string[])var__game_b_speed)[1]=
					Math.Abs(((string[])var__game_b_speed)[1]==null?0:double.Parse(((string[])var__game_b_speed)[1]==""?"0":((string[])var__game_b_speed)[1],cul)).ToString(cul);
				}
			else {
				__game_balldest.Y=(int)(__game_player2dest.Y+35);
				((string[])var__game_b_speed)[1]=(0
					-Math.Abs(((string[])var__game_b_speed)[1]==null?0:double.Parse(((string[])var__game_b_speed)[1]==""?"0":((string[])var__game_b_speed)[1],cul))).ToString(cul);
				}
			__game_drawer.DrawImage1(__game_bmpball.Value,__game_ballsrc.Value,
				__game_balldest.Value,bool.Parse("true".ToLower(cul)));
			__game_drawer.FillRectangle(__game_erasebrush.Value,__game_stardest.Value);
			// The star is parked at -15,-15 and the same values are copied into s_pos, so the
			// touch test cannot hit it until timer3 places it.
			__game_stardest.X=-15;
			__game_stardest.Y=-15;
			((string[])var__game_s_pos)[0]= __game_stardest.X.ToString(cul);
			((string[])var__game_s_pos)[1]= __game_stardest.Y.ToString(cul);
			__game_drawer.DrawImage1(__game_bmpstar.Value,__game_starsrc.Value,
				__game_stardest.Value,bool.Parse("true".ToLower(cul)));
			// One refresh after all redraws pushes the reset play area to the screen.
			__game_screen_refresh();
			}
			catch(Exception Exc){ ShowError(Exc,"__game_init_game");}
			return __game_init_gameRet;
		}


		/// <summary>
		/// Slides menu buttons 1 to 4 off to the left, one after another. Each moves from Left 0 to
		/// -240 in steps of 10, and both button and form are refreshed at every step so the motion
		/// is drawn. The loops run on the UI thread and block input until all four have gone.
		/// </summary>
		private string __main_remove_formmenu()
		{
		string __main_remove_formmenuRet="";
		string var__main_m="";
		double j;


			try {
			var__main_m="0";
			// j drives the loop while var__main_m holds the same value as a string. Left is set
			// from var__main_m before j steps, so the last position applied is -240.
			j=double.Parse(var__main_m,cul);
			while(j>=-240) {
				__main_menu1.Left=(int)(double.Parse(var__main_m==""?"0":var__main_m,cul)*fixX);
				__main_menu1.Refresh();
				__main_formmenu.Refresh();
				j=j-10;
				var__main_m=j.ToString(cul);
				}
			var__main_m="0";
			j=double.Parse(var__main_m,cul);
			while(j>=-240) {
				__main_menu2.Left=(int)(double.Parse(var__main_m==""?"0":var__main_m,cul)*fixX);
				__main_menu2.Refresh();
				__main_formmenu.Refresh();
				j=j-10;
				var__main_m=j.ToString(cul);
				}
			var__main_m="0";
			j=double.Parse(var__main_m,cul);
			while(j>=-240) {
				__main_menu3.Left=(int)(double.Parse(var__main_m==""?"0":var__main_m,cul)*fixX);
				__main_menu3.Refresh();
				__main_formmenu.Refresh();
				j=j-10;
				var__main_m=j.ToString(cul);
				}
			var__main_m="0";
			j=double.Parse(var__main_m,cul);
			while(j>=-240) {
				__main_menu4.Left=(int)(double.Parse(var__main_m==""?"0":var__main_m,cul)*fixX);
				__main_menu4.Refresh();
				__main_formmenu.Refresh();
				j=j-10;
				var__main_m=j.ToString(cul);
				}
			}
			catch(Exception Exc){ ShowError(Exc,"__main_remove_formmenu");}
			return __main_remove_formmenuRet;
		}


		/// <summary>
		/// Prepares a new match on FormGame. It makes the form full screen, sets its background,
		/// shows it, resets both scores and makes player 1 the server. It then creates the bitmaps,
		/// the drawer and every rectangle, draws them once, and calls __game_init_game to set up
		/// the first rally.
		/// </summary>
		private string __game_start_game()
		{
		string __game_start_gameRet="";

			try {
			transColor=Color.FromArgb((Int32)(-16777216));
			foreBrush.Color=Color.FromArgb((Int32)(-16777216));
			// Every runtime object below follows one pattern. The previous object is dropped from
			// htShemotAzamim, the new one is created and stored in htControls under its field
			// name, and it is mapped back to that name. A repeat match therefore replaces entries
			// instead of piling them up.
			if(htControls["__game_erasebrush"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_erasebrush"]);
			__game_erasebrush=new ImageLib.Brush(Color.FromArgb((Int32)(-16777216)));
			htControls["__game_erasebrush"]=(Object)__game_erasebrush;
			CEnhancedObject.htShemotAzamim[__game_erasebrush]="__game_erasebrush";
			if(htControls["__game_flbgame"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_flbgame"]);
			// FormGame is looked up by module and name through CEnhancedObject and wrapped so it
			// can be made full screen.
			__game_flbgame=new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef("game","FormGame") ,this);
			htControls["__game_flbgame"]=(Object)__game_flbgame;
			CEnhancedObject.htShemotAzamim[__game_flbgame]="__game_flbgame";
			__game_flbgame.FullScreen(bool.Parse("false".ToLower(cul)),bool.Parse("true".ToLower(cul)));
			// Background image is listgame[0]. The form's fore layer is enabled before show so the
			// drawer has a layer to draw into.
			__game_formgame.MyBitmap=Other.GetBitmapFromString(__game_listgame[0]);
			__game_formgame.ForeLayer=bool.Parse("true".ToLower(cul));
			__game_formgame.show();
			// Player 1 serves the first rally of every match.
			var__game_p1_win="true";
			var__game_p1_menu="false";
			var__game_g_score1="0";
			var__game_g_score2="0";
			if(htControls["__game_bmpplayer1"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_bmpplayer1"]);
			__game_bmpplayer1=new ImageLib.Bitmap((System.Drawing.Image)__game_listgame[1]);
			htControls["__game_bmpplayer1"]=(Object)__game_bmpplayer1;
			CEnhancedObject.htShemotAzamim[__game_bmpplayer1]="__game_bmpplayer1";
			if(htControls["__game_bmpplayer2"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_bmpplayer2"]);
			__game_bmpplayer2=new ImageLib.Bitmap((System.Drawing.Image)__game_listgame[2]);
			htControls["__game_bmpplayer2"]=(Object)__game_bmpplayer2;
			CEnhancedObject.htShemotAzamim[__game_bmpplayer2]="__game_bmpplayer2";
			if(htControls["__game_bmpball"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_bmpball"]);
			__game_bmpball=new ImageLib.Bitmap((System.Drawing.Image)__game_listgame[3]);
			htControls["__game_bmpball"]=(Object)__game_bmpball;
			CEnhancedObject.htShemotAzamim[__game_bmpball]="__game_bmpball";
			if(htControls["__game_bmpwin"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_bmpwin"]);
			__game_bmpwin=new ImageLib.Bitmap((System.Drawing.Image)__game_listgame[4]);
			htControls["__game_bmpwin"]=(Object)__game_bmpwin;
			CEnhancedObject.htShemotAzamim[__game_bmpwin]="__game_bmpwin";
			if(htControls["__game_bmploose"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_bmploose"]);
			__game_bmploose=new ImageLib.Bitmap((System.Drawing.Image)__game_listgame[5]);
			htControls["__game_bmploose"]=(Object)__game_bmploose;
			CEnhancedObject.htShemotAzamim[__game_bmploose]="__game_bmploose";
			if(htControls["__game_bmpstar"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_bmpstar"]);
			__game_bmpstar=new ImageLib.Bitmap((System.Drawing.Image)__game_listgame[6]);
			htControls["__game_bmpstar"]=(Object)__game_bmpstar;
			CEnhancedObject.htShemotAzamim[__game_bmpstar]="__game_bmpstar";
			if(htControls["__game_drawer"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_drawer"]);
			// The drawer is created only after FormGame has been shown, and it targets the same
			// form looked up by name.
			__game_drawer=new ImageLib.Drawer(
				(System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef("game","FormGame"),
				bool.Parse("true".ToLower(cul)));
			htControls["__game_drawer"]=(Object)__game_drawer;
			CEnhancedObject.htShemotAzamim[__game_drawer]="__game_drawer";
			if(htControls["__game_player1src"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_player1src"]);
			// Source rectangles match the sprite sizes: paddles 40 by 20, ball 10 by 10, banners
			// 25 by 240, star 15 by 15.
			__game_player1src=new ImageLib.Rectangle(
				0,0,40,20);
			htControls["__game_player1src"]=(Object)__game_player1src;
			CEnhancedObject.htShemotAzamim[__game_player1src]="__game_player1src";
			if(htControls["__game_player2src"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_player2src"]);
			__game_player2src=new ImageLib.Rectangle(
				0,0,40,20);
			htControls["__game_player2src"]=(Object)__game_player2src;
			CEnhancedObject.htShemotAzamim[__game_player2src]="__game_player2src";
			if(htControls["__game_ballsrc"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_ballsrc"]);
			__game_ballsrc=new ImageLib.Rectangle(
				0,0,10,10);
			htControls["__game_ballsrc"]=(Object)__game_ballsrc;
			CEnhancedObject.htShemotAzamim[__game_ballsrc]="__game_ballsrc";
			if(htControls["__game_loosesrc"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_loosesrc"]);
			__game_loosesrc=new ImageLib.Rectangle(
				0,0,25,240);
			htControls["__game_loosesrc"]=(Object)__game_loosesrc;
			CEnhancedObject.htShemotAzamim[__game_loosesrc]="__game_loosesrc";
			if(htControls["__game_winsrc"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_winsrc"]);
			__game_winsrc=new ImageLib.Rectangle(
				0,0,25,240);
			htControls["__game_winsrc"]=(Object)__game_winsrc;
			CEnhancedObject.htShemotAzamim[__game_winsrc]="__game_winsrc";
			if(htControls["__game_starsrc"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_starsrc"]);
			__game_starsrc=new ImageLib.Rectangle(
				0,0,15,15);
			htControls["__game_starsrc"]=(Object)__game_starsrc;
			CEnhancedObject.htShemotAzamim[__game_starsrc]="__game_starsrc";
			if(htControls["__game_player1dest"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_player1dest"]);
			// Starts player 1 20 above the usable bottom, for example 268 - 20 = 248.
			// __game_init_game then moves it to 30 above.
			__game_player1dest=new ImageLib.Rectangle(
				(int)(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/fixX/2-20),(int)((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height-52*scaleY)/fixY-20),40,20);
			htControls["__game_player1dest"]=(Object)__game_player1dest;
			CEnhancedObject.htShemotAzamim[__game_player1dest]="__game_player1dest";
			if(htControls["__game_player2dest"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_player2dest"]);
			__game_player2dest=new ImageLib.Rectangle(
				(int)(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/fixX/2-20),0,40,20);
			htControls["__game_player2dest"]=(Object)__game_player2dest;
			CEnhancedObject.htShemotAzamim[__game_player2dest]="__game_player2dest";
			if(htControls["__game_balldest"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_balldest"]);
			// The ball starts 20 pixels above player 1's paddle.
			__game_balldest=new ImageLib.Rectangle(
				(int)(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/fixX/2-5),(int)(__game_player1dest.Y-20),10,10);
			htControls["__game_balldest"]=(Object)__game_balldest;
			CEnhancedObject.htShemotAzamim[__game_balldest]="__game_balldest";
			if(htControls["__game_loosedest"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_loosedest"]);
			// Banners start at X -25, fully off the left edge, and are centred vertically. With a
			// usable height of 268, Y = 134 - 120 = 14, so the 240-pixel banner spans 14 to 254.
			__game_loosedest=new ImageLib.Rectangle(
				-25,(int)(((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height-52*scaleY)/fixY/2)-120),25,240);
			htControls["__game_loosedest"]=(Object)__game_loosedest;
			CEnhancedObject.htShemotAzamim[__game_loosedest]="__game_loosedest";
			if(htControls["__game_windest"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_windest"]);
			__game_windest=new ImageLib.Rectangle(
				-25,(int)(((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height-52*scaleY)/fixY/2)-120),25,240);
			htControls["__game_windest"]=(Object)__game_windest;
			CEnhancedObject.htShemotAzamim[__game_windest]="__game_windest";
			if(htControls["__game_stardest"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_stardest"]);
			__game_stardest=new ImageLib.Rectangle(
				-15,-15,15,15);
			htControls["__game_stardest"]=(Object)__game_stardest;
			CEnhancedObject.htShemotAzamim[__game_stardest]="__game_stardest";
			__game_drawer.DrawImage1(__game_bmpplayer1.Value,__game_player1src.Value,
				__game_player1dest.Value,bool.Parse("true".ToLower(cul)));
			__game_drawer.DrawImage1(__game_bmpplayer2.Value,__game_player2src.Value,
				__game_player2dest.Value,bool.Parse("true".ToLower(cul)));
			__game_drawer.DrawImage1(__game_bmpball.Value,__game_ballsrc.Value,
				__game_balldest.Value,bool.Parse("true".ToLower(cul)));
			__game_drawer.DrawImage1(__game_bmploose.Value,__game_loosesrc.Value,
				__game_loosedest.Value,bool.Parse("true".ToLower(cul)));
			__game_drawer.DrawImage1(__game_bmpwin.Value,__game_winsrc.Value,
				__game_windest.Value,bool.Parse("true".ToLower(cul)));
			__game_drawer.DrawImage1(__game_bmpstar.Value,__game_starsrc.Value,
				__game_stardest.Value,bool.Parse("true".ToLower(cul)));
			// Rally-specific setup, including the serve position, lives in __game_init_game, so it
			// also runs after every point.
			__game_init_game();
			}
			catch(Exception Exc){ ShowError(Exc,"__game_start_game");}
			return __game_start_gameRet;
		}


		/// <summary>
		/// Moves menu buttons 1 to 8 straight to Left -240, scaled by fixX, with no animation. Each
		/// add routine can then slide its own set in from that same start.
		/// </summary>
		private string __main_remove_button()
		{
		string __main_remove_buttonRet="";

			try {
			__main_menu1.Left=(int)(-240*fixX);
			__main_menu2.Left=(int)(-240*fixX);
			__main_menu3.Left=(int)(-240*fixX);
			__main_menu4.Left=(int)(-240*fixX);
			__main_menu5.Left=(int)(-240*fixX);
			__main_menu6.Left=(int)(-240*fixX);
			__main_menu7.Left=(int)(-240*fixX);
			__main_menu8.Left=(int)(-240*fixX);
			}
			catch(Exception Exc){ ShowError(Exc,"__main_remove_button");}
			return __main_remove_buttonRet;
		}


		/// <summary>
		/// Slides menu buttons 1 to 4 in from the left, one after another, mirroring
		/// __main_remove_formmenu. Each button ends at Left 0.
		/// </summary>
		private string __main_add_formmenu()
		{
		string __main_add_formmenuRet="";
		string var__main_m="";
		double j;


			try {
			// The slide runs right from -240 in steps of 10 up to 0, which is 25 positions.
			var__main_m="-240";
			j=double.Parse(var__main_m,cul);
			while(j<=0) {
				__main_menu1.Left=(int)(double.Parse(var__main_m==""?"0":var__main_m,cul)*fixX);
				__main_menu1.Refresh();
				__main_formmenu.Refresh();
				j=j+10;
				var__main_m=j.ToString(cul);
				}
			var__main_m="-240";
			j=double.Parse(var__main_m,cul);
			while(j<=0) {
				__main_menu2.Left=(int)(double.Parse(var__main_m==""?"0":var__main_m,cul)*fixX);
				__main_menu2.Refresh();
				__main_formmenu.Refresh();
				j=j+10;
				var__main_m=j.ToString(cul);
				}
			var__main_m="-240";
			j=double.Parse(var__main_m,cul);
			while(j<=0) {
				__main_menu3.Left=(int)(double.Parse(var__main_m==""?"0":var__main_m,cul)*fixX);
				__main_menu3.Refresh();
				__main_formmenu.Refresh();
				j=j+10;
				var__main_m=j.ToString(cul);
				}
			var__main_m="-240";
			j=double.Parse(var__main_m,cul);
			while(j<=0) {
				__main_menu4.Left=(int)(double.Parse(var__main_m==""?"0":var__main_m,cul)*fixX);
				__main_menu4.Refresh();
				__main_formmenu.Refresh();
				j=j+10;
				var__main_m=j.ToString(cul);
				}
			}
			catch(Exception Exc){ ShowError(Exc,"__main_add_formmenu");}
			return __main_add_formmenuRet;
		}


		/// <summary>
		/// First handler run by the constructor. It sets drawing colours and the menu erase brush,
		/// and makes the four menu forms full screen. It switches sound and music on, starts the
		/// music timer, assigns button and background images and widths, and shows the main menu.
		/// </summary>
		private string __main_app_start()
		{
		string __main_app_startRet="";
		try {

			inputPanel.Enabled=bool.Parse("false".ToLower(cul));
			transColor=Color.FromArgb((Int32)(-16777216));
			foreBrush.Color=Color.FromArgb((Int32)(-16777216));
			if(htControls["__main_erasebrush"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__main_erasebrush"]);
			__main_erasebrush=new ImageLib.Brush(Color.FromArgb((Int32)(-16777216)));
			htControls["__main_erasebrush"]=(Object)__main_erasebrush;
			CEnhancedObject.htShemotAzamim[__main_erasebrush]="__main_erasebrush";
			__main_set_fullscreen();
			var__main_g_sound_on="true";
			var__main_g_music_on="true";
			// The timer is enabled before its interval is set. While music is on,
			// __main_timermusic_tick then replays music.wav every 67000 ms.
			__main_timermusic.Enabled=bool.Parse("true".ToLower(cul));
			__main_timermusic.Interval=67000;
			// Music starts straight away rather than waiting for the first timer tick.
			if(LCompareEqual(var__main_g_music_on,"true")) {
				Other.Sound(Path.Combine(b4pdir,b4pdir+"\\music.wav"));
				}
			// Image indexes are not one-to-one. Buttons 1 to 5 use images 1 to 5, buttons 6 to 8
			// use images 8 to 10, and button 9 reuses image 5 like button 5.
			__main_menu1.MyBitmap=Other.GetBitmapFromString(__main_listmenu[1]);
			__main_menu2.MyBitmap=Other.GetBitmapFromString(__main_listmenu[2]);
			__main_menu3.MyBitmap=Other.GetBitmapFromString(__main_listmenu[3]);
			__main_menu4.MyBitmap=Other.GetBitmapFromString(__main_listmenu[4]);
			__main_menu5.MyBitmap=Other.GetBitmapFromString(__main_listmenu[5]);
			__main_menu6.MyBitmap=Other.GetBitmapFromString(__main_listmenu[8]);
			__main_menu7.MyBitmap=Other.GetBitmapFromString(__main_listmenu[9]);
			__main_menu8.MyBitmap=Other.GetBitmapFromString(__main_listmenu[10]);
			__main_menu9.MyBitmap=Other.GetBitmapFromString(__main_listmenu[5]);
			// Every button spans 240 layout units scaled by fixX, which matches the distance the
			// slide loops travel.
			__main_menu1.Width=(int)(240*fixX);
			__main_menu2.Width=(int)(240*fixX);
			__main_menu3.Width=(int)(240*fixX);
			__main_menu4.Width=(int)(240*fixX);
			__main_menu5.Width=(int)(240*fixX);
			__main_menu6.Width=(int)(240*fixX);
			__main_menu7.Width=(int)(240*fixX);
			__main_menu8.Width=(int)(240*fixX);
			__main_menu9.Width=(int)(240*fixX);
			// All four menu forms share the background at listmenu[0].
			__main_formmenu.MyBitmap=Other.GetBitmapFromString(__main_listmenu[0]);
			__main_formpropos.MyBitmap=Other.GetBitmapFromString(__main_listmenu[0]);
			__main_formlevel.MyBitmap=Other.GetBitmapFromString(__main_listmenu[0]);
			__main_formoptions.MyBitmap=Other.GetBitmapFromString(__main_listmenu[0]);
			__main_init_formmenu();
		}
		catch(Exception Exc){ ShowError(Exc,"__main_app_start");}
		return __main_app_startRet;
		}


		/// <summary>
		/// Back button of the options form: slides button 9 out, then returns to the main menu.
		/// </summary>
		private string __main_menu9_click()
		{
		string __main_menu9_clickRet="";

			try {
			__main_remove_formoptions();
			__main_init_formmenu();
			}
			catch(Exception Exc){ ShowError(Exc,"__main_menu9_click");}
			return __main_menu9_clickRet;
		}


		/// <summary>
		/// Picks the ball's new horizontal speed from where it struck the bottom paddle. savdep is
		/// the ball centre (X + 5) minus the paddle's left edge, and the first band it fits sets
		/// the speed. Bands run from -10 at the left end, through 0 for 19 to 22, up to 10 at the
		/// right end. Ball X 115 on paddle X 100 gives 20, which returns "0"; ball X 125 gives 30,
		/// which returns "5". Above 40 the method returns "", which timer1 reads as 0.
		/// </summary>
		private string __game_player1_touch()
		{
		string __game_player1_touchRet="";
		string var__game_savdep="";


			try {
			var__game_savdep=(__game_balldest.X+5-__game_player1dest.X).ToString(cul);
			if(double.Parse(var__game_savdep==""?"0":var__game_savdep,cul)<=3) {
				__game_player1_touchRet=(-10).ToString(cul);
				return __game_player1_touchRet;
				}

			if(double.Parse(var__game_savdep==""?"0":var__game_savdep,cul)<=6) {
				__game_player1_touchRet=(-8.25).ToString(cul);
				return __game_player1_touchRet;
				}

			if(double.Parse(var__game_savdep==""?"0":var__game_savdep,cul)<=9) {
				__game_player1_touchRet=(-6.6).ToString(cul);
				return __game_player1_touchRet;
				}

			if(double.Parse(var__game_savdep==""?"0":var__game_savdep,cul)<=12) {
				__game_player1_touchRet=(-5).ToString(cul);
				return __game_player1_touchRet;
				}

			if(double.Parse(var__game_savdep==""?"0":var__game_savdep,cul)<=15) {
				__game_player1_touchRet=(-3.3).ToString(cul);
				return __game_player1_touchRet;
				}

			if(double.Parse(var__game_savdep==""?"0":var__game_savdep,cul)<=18) {
				__game_player1_touchRet=(-1.65).ToString(cul);
				return __game_player1_touchRet;
				}

			if(double.Parse(var__game_savdep==""?"0":var__game_savdep,cul)<=22) {
				__game_player1_touchRet="0";
				return __game_player1_touchRet;
				}

			if(double.Parse(var__game_savdep==""?"0":var__game_savdep,cul)<=25) {
				__game_player1_touchRet="1.65";
				return __game_player1_touchRet;
				}

			if(double.Parse(var__game_savdep==""?"0":var__game_savdep,cul)<=28) {
				__game_player1_touchRet="3.3";
				return __game_player1_touchRet;
				}

			if(double.Parse(var__game_savdep==""?"0":var__game_savdep,cul)<=31) {
				__game_player1_touchRet="5";
				return __game_player1_touchRet;
				}

			if(double.Parse(var__game_savdep==""?"0":var__game_savdep,cul)<=34) {
				__game_player1_touchRet="6.6";
				return __game_player1_touchRet;
				}

			if(double.Parse(var__game_savdep==""?"0":var__game_savdep,cul)<=37) {
				__game_player1_touchRet="8.25";
				return __game_player1_touchRet;
				}

			if(double.Parse(var__game_savdep==""?"0":var__game_savdep,cul)<=40) {
				__game_player1_touchRet="10";
				return __game_player1_touchRet;
				}

			__game_player1_touchRet="";
			}
			catch(Exception Exc){ ShowError(Exc,"__game_player1_touch");}
			return __game_player1_touchRet;
		}


		/// <summary>
		/// Runs the end-of-match animation at the 40 ms interval set by __game_display_end and
		/// plays tata.wav on every tick. Ticks 1 to 29 push the paddles apart by the tick number, 1
		/// + 2 + ... + 29 = 435 pixels each in total. Ticks 31 to 34 slide a banner right by 31 +
		/// 32 + 33 + 34 = 130, from X -25 to 105. Ticks 30 and 35 only play the sound and refresh.
		/// </summary>
		private string __game_timer2_tick()
		{
		string __game_timer2_tickRet="";


			try {
			var__game_g_tick2=(double.Parse(var__game_g_tick2==""?"0":var__game_g_tick2,cul)+1).ToString(cul);
			Other.Sound(Path.Combine(b4pdir,b4pdir+"\\tata.wav"));
			if(double.Parse(var__game_g_tick2==""?"0":var__game_g_tick2,cul)<30) {
				__game_drawer.FillRectangle(__game_erasebrush.Value,__game_player1dest.Value);
				// The step grows with the tick count: the bottom paddle moves down and the top
				// paddle moves up, so they accelerate apart.
				__game_player1dest.Y=(int)(__game_player1dest.Y+double.Parse(var__game_g_tick2==""?"0":var__game_g_tick2,cul));
				__game_drawer.DrawImage1(__game_bmpplayer1.Value,__game_player1src.Value,
					__game_player1dest.Value,bool.Parse("true".ToLower(cul)));
				__game_drawer.FillRectangle(__game_erasebrush.Value,__game_player2dest.Value);
				__game_player2dest.Y=(int)(__game_player2dest.Y-double.Parse(var__game_g_tick2==""?"0":var__game_g_tick2,cul));
				__game_drawer.DrawImage1(__game_bmpplayer2.Value,__game_player2src.Value,
					__game_player2dest.Value,bool.Parse("true".ToLower(cul)));
				}

			if(double.Parse(var__game_g_tick2==""?"0":var__game_g_tick2,cul)>30) {
				if(double.Parse(var__game_g_tick2==""?"0":var__game_g_tick2,cul)<35) {
					// If the bottom player won the deciding point the win banner slides in;
					// otherwise the lose banner does.
					if(var__game_p1_win.ToLower(cul)=="true") {
						__game_drawer.FillRectangle(__game_erasebrush.Value,__game_windest.Value);
						__game_windest.X=(int)(__game_windest.X+double.Parse(var__game_g_tick2==""?"0":var__game_g_tick2,cul));
						__game_drawer.DrawImage1(__game_bmpwin.Value,__game_winsrc.Value,
							__game_windest.Value,bool.Parse("true".ToLower(cul)));
						}
					else {
						__game_drawer.FillRectangle(__game_erasebrush.Value,__game_loosedest.Value);
						__game_loosedest.X=(int)(__game_loosedest.X+double.Parse(var__game_g_tick2==""?"0":var__game_g_tick2,cul));
						__game_drawer.DrawImage1(__game_bmploose.Value,__game_loosesrc.Value,
							__game_loosedest.Value,bool.Parse("true".ToLower(cul)));
						}
					}
				}

			// From tick 36 the timer stops and var__game_p1_menu is set, so the next touch on
			// FormGame opens the main menu.
			if(double.Parse(var__game_g_tick2==""?"0":var__game_g_tick2,cul)>35) {
				__game_timer2.Enabled=bool.Parse("false".ToLower(cul));
				var__game_p1_menu="true";
				}

			__game_screen_refresh();
			}
			catch(Exception Exc){ ShowError(Exc,"__game_timer2_tick");}
			return __game_timer2_tickRet;
		}


		/// <summary>
		/// Quit button. It closes mainForm when one is set and otherwise tears down directly
		/// through CloseProgram.
		/// </summary>
		private string __main_menu4_click()
		{
		string __main_menu4_clickRet="";

			try {
			if(mainForm!=null)
				mainForm.Close();
			else
				CloseProgram();
			}
			catch(Exception Exc){ ShowError(Exc,"__main_menu4_click");}
			return __main_menu4_clickRet;
		}


		/// <summary>
		/// Slides the about form's back button, menu5, off to the left in 25 steps.
		/// </summary>
		private string __main_remove_formpropos()
		{
		string __main_remove_formproposRet="";
		string var__main_m="";
		double j;

			try {
			var__main_m="0";
			j=double.Parse(var__main_m,cul);
			while(j>=-240) {
				__main_menu5.Left=(int)(double.Parse(var__main_m==""?"0":var__main_m,cul)*fixX);
				__main_menu5.Refresh();
				__main_formpropos.Refresh();
				j=j-10;
				var__main_m=j.ToString(cul);
				}
			}
			catch(Exception Exc){ ShowError(Exc,"__main_remove_formpropos");}
			return __main_remove_formproposRet;
		}


		/// <summary>
		/// Slides the three level buttons off to the left, one after another, with the same 0 to
		/// -240 stepping as the main menu.
		/// </summary>
		private string __main_remove_formlevel()
		{
		string __main_remove_formlevelRet="";
		string var__main_m="";
		double j;


			try {
			var__main_m="0";
			j=double.Parse(var__main_m,cul);
			while(j>=-240) {
				__main_menu6.Left=(int)(double.Parse(var__main_m==""?"0":var__main_m,cul)*fixX);
				__main_menu6.Refresh();
				__main_formlevel.Refresh();
				j=j-10;
				var__main_m=j.ToString(cul);
				}
			var__main_m="0";
			j=double.Parse(var__main_m,cul);
			while(j>=-240) {
				__main_menu7.Left=(int)(double.Parse(var__main_m==""?"0":var__main_m,cul)*fixX);
				__main_menu7.Refresh();
				__main_formlevel.Refresh();
				j=j-10;
				var__main_m=j.ToString(cul);
				}
			var__main_m="0";
			j=double.Parse(var__main_m,cul);
			while(j>=-240) {
				__main_menu8.Left=(int)(double.Parse(var__main_m==""?"0":var__main_m,cul)*fixX);
				__main_menu8.Refresh();
				__main_formlevel.Refresh();
				j=j-10;
				var__main_m=j.ToString(cul);
				}
			}
			catch(Exception Exc){ ShowError(Exc,"__main_remove_formlevel");}
			return __main_remove_formlevelRet;
		}


		/// <summary>
		/// Handles a touch on FormGame, with x and y passed as strings. The first touch of a rally
		/// starts play: timer1 moves the ball every 40 ms, and timer3 first fires after a random
		/// 10000 to 19999 ms to show the star. Every touch records the drag grip, returns to the
		/// menu if the end animation is done, and checks for a hit on the star.
		/// </summary>
		private string __game_formgame_mousedown(string var__game_x,string var__game_y)
		{
		string __game_formgame_mousedownRet="";

			try {
			if(LCompareEqual(var__game_g_onplay,"false")) {
				var__game_g_onplay="true";
				__game_timer1.Enabled=bool.Parse("true".ToLower(cul));
				__game_timer1.Interval=40;
				__game_timer3.Enabled=bool.Parse("true".ToLower(cul));
				__game_timer3.Interval=rnd.Next(10000,20000);
				var__game_g_tick3="0";
				}
			// The grip offset keeps the finger's position on the paddle. A touch at x 110 on a
			// paddle at 100 stores 10, so a later move to 150 puts the paddle at 140.
			var__game_p1_sx=(double.Parse(var__game_x==""?"0":var__game_x,cul)-__game_player1dest.X).ToString(cul);
			if(LCompareEqual(var__game_p1_menu,"true")) {
				__main_init_formmenu();
				}
			// Star hit test. x and y must both fall strictly inside the 15-pixel box that starts
			// at s_pos; a star at 80,89 accepts whole-number touches with x from 81 to 94 and y
			// from 90 to 103.
			if(double.Parse(var__game_x==""?"0":var__game_x,cul)>(((string[])var__game_s_pos)[0]==null?0:double.Parse(((string[])var__game_s_pos)[0]==""?"0":((string[])var__game_s_pos)[0],cul))) {
				if(double.Parse(var__game_x==""?"0":var__game_x,cul)<(((string[])var__game_s_pos)[0]==null?0:double.Parse(((string[])var__game_s_pos)[0]==""?"0":((string[])var__game_s_pos)[0],cul))+15) {
					if(double.Parse(var__game_y==""?"0":var__game_y,cul)>(((string[])var__game_s_pos)[1]==null?0:double.Parse(((string[])var__game_s_pos)[1]==""?"0":((string[])var__game_s_pos)[1],cul))) {
						if(double.Parse(var__game_y==""?"0":var__game_y,cul)<(((string[])var__game_s_pos)[1]==null?0:double.Parse(((string[])var__game_s_pos)[1]==""?"0":((string[])var__game_s_pos)[1],cul))+15) {
							__game_drawer.FillRectangle(__game_erasebrush.Value,__game_stardest.Value);
							// The star moves to -20,-20 and that position is copied into s_pos, so
							// it cannot be hit twice. s_touch then makes timer1 speed the ball up
							// until the next paddle hit.
							__game_stardest.X=-20;
							__game_stardest.Y=-20;
							((string[])var__game_s_pos)[0]= __game_stardest.X.ToString(cul);
							((string[])var__game_s_pos)[1]= __game_stardest.Y.ToString(cul);
							__game_drawer.DrawImage1(__game_bmpstar.Value,__game_starsrc.Value,
								__game_stardest.Value,bool.Parse("true".ToLower(cul)));
							__game_screen_refresh();
							var__game_s_touch="true";
							Other.Sound(Path.Combine(b4pdir,b4pdir+"\\smash.wav"));
							}
						}
					}
				}
			}
			catch(Exception Exc){ ShowError(Exc,"__game_formgame_mousedown");}
			return __game_formgame_mousedownRet;
		}


		/// <summary>
		/// Refreshes the drawer over the whole play area, from 0,0 to screen width/fixX by the
		/// usable height. Each animation step draws first and calls this once at the end.
		/// </summary>
		private string __game_screen_refresh()
		{
		string __game_screen_refreshRet="";

			try {
			__game_drawer.Refresh(0,
				0,
				(int)(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/fixX),
				(int)((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height-52*scaleY)/fixY));
			}
			catch(Exception Exc){ ShowError(Exc,"__game_screen_refresh");}
			return __game_screen_refreshRet;
		}


		/// <summary>
		/// Toggles the sound flag. Among the sounds, only the paddle hits in timer1 check it.
		/// </summary>
		private string __main_option1_click()
		{
		string __main_option1_clickRet="";

			try {
			if(LCompareEqual(var__main_g_sound_on,"true")) {
				var__main_g_sound_on="false";
				}
			else {
				var__main_g_sound_on="true";
				}
			}
			catch(Exception Exc){ ShowError(Exc,"__main_option1_click");}
			return __main_option1_clickRet;
		}


		/// <summary>
		/// Opens the about form. It slides the main buttons out, sets the label text, parks every
		/// button off screen, shows the form and slides its back button in.
		/// </summary>
		private string __main_menu3_click()
		{
		string __main_menu3_clickRet="";

			try {
			__main_remove_formmenu();
			__main_propos.Text="NeoPong a été developpé par Dortevik, inspiré par le classique Pong d'Atari de 1972."+"\r\n"+
				"Plus d'infos sur www.dortevik.com";
			__main_remove_button();
			__main_set_fullscreen();
			__main_formpropos.show();
			__main_add_formpropos();
			}
			catch(Exception Exc){ ShowError(Exc,"__main_menu3_click");}
			return __main_menu3_clickRet;
		}


		/// <summary>
		/// Hardest level: top paddle speed 10 and vertical ball speed 15. The level buttons are
		/// slid out before the match starts.
		/// </summary>
		private string __main_menu8_click()
		{
		string __main_menu8_clickRet="";

			try {
			__main_remove_formlevel();
			var__game_p2_speed="10";
			((string[])var__game_b_speed)[1]= "15";
			__game_start_game();
			}
			catch(Exception Exc){ ShowError(Exc,"__main_menu8_click");}
			return __main_menu8_clickRet;
		}


		/// <summary>
		/// Makes each of the four menu forms full screen through its own FormLib wrapper. All four
		/// wrappers share one field and one htControls key, so when this returns only the
		/// FormOptions wrapper is still registered. Each earlier wrapper is removed from
		/// htShemotAzamim before its replacement is stored.
		/// </summary>
		private string __main_set_fullscreen()
		{
		string __main_set_fullscreenRet="";


			try {
			if(htControls["__main_flbmenu"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__main_flbmenu"]);
			__main_flbmenu=new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef("main","FormMenu") ,this);
			htControls["__main_flbmenu"]=(Object)__main_flbmenu;
			CEnhancedObject.htShemotAzamim[__main_flbmenu]="__main_flbmenu";
			__main_flbmenu.FullScreen(bool.Parse("false".ToLower(cul)),bool.Parse("true".ToLower(cul)));
			if(htControls["__main_flbmenu"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__main_flbmenu"]);
			__main_flbmenu=new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef("main","FormLevel") ,this);
			htControls["__main_flbmenu"]=(Object)__main_flbmenu;
			CEnhancedObject.htShemotAzamim[__main_flbmenu]="__main_flbmenu";
			__main_flbmenu.FullScreen(bool.Parse("false".ToLower(cul)),bool.Parse("true".ToLower(cul)));
			if(htControls["__main_flbmenu"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__main_flbmenu"]);
			__main_flbmenu=new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef("main","FormPropos") ,this);
			htControls["__main_flbmenu"]=(Object)__main_flbmenu;
			CEnhancedObject.htShemotAzamim[__main_flbmenu]="__main_flbmenu";
			__main_flbmenu.FullScreen(bool.Parse("false".ToLower(cul)),bool.Parse("true".ToLower(cul)));
			if(htControls["__main_flbmenu"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__main_flbmenu"]);
			__main_flbmenu=new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef("main","FormOptions") ,this);
			htControls["__main_flbmenu"]=(Object)__main_flbmenu;
			CEnhancedObject.htShemotAzamim[__main_flbmenu]="__main_flbmenu";
			__main_flbmenu.FullScreen(bool.Parse("false".ToLower(cul)),bool.Parse("true".ToLower(cul)));
			}
			catch(Exception Exc){ ShowError(Exc,"__main_set_fullscreen");}
			return __main_set_fullscreenRet;
		}


		/// <summary>
		/// Uses the same 13 bands as __game_player1_touch, measured against the top paddle. A hit
		/// near either paddle's left end sends the ball left, and a hit near the right end sends it
		/// right.
		/// </summary>
		private string __game_player2_touch()
		{
		string __game_player2_touchRet="";
		string var__game_savdep="";


			try {
			var__game_savdep=(__game_balldest.X+5-__game_player2dest.X).ToString(cul);
			if(double.Parse(var__game_savdep==""?"0":var__game_savdep,cul)<=3) {
				__game_player2_touchRet=(-10).ToString(cul);
				return __game_player2_touchRet;
				}

			if(double.Parse(var__game_savdep==""?"0":var__game_savdep,cul)<=6) {
				__game_player2_touchRet=(-8.25).ToString(cul);
				return __game_player2_touchRet;
				}

			if(double.Parse(var__game_savdep==""?"0":var__game_savdep,cul)<=9) {
				__game_player2_touchRet=(-6.6).ToString(cul);
				return __game_player2_touchRet;
				}

			if(double.Parse(var__game_savdep==""?"0":var__game_savdep,cul)<=12) {
				__game_player2_touchRet=(-5).ToString(cul);
				return __game_player2_touchRet;
				}

			if(double.Parse(var__game_savdep==""?"0":var__game_savdep,cul)<=15) {
				__game_player2_touchRet=(-3.3).ToString(cul);
				return __game_player2_touchRet;
				}

			if(double.Parse(var__game_savdep==""?"0":var__game_savdep,cul)<=18) {
				__game_player2_touchRet=(-1.65).ToString(cul);
				return __game_player2_touchRet;
				}

			if(double.Parse(var__game_savdep==""?"0":var__game_savdep,cul)<=22) {
				__game_player2_touchRet="0";
				return __game_player2_touchRet;
				}

			if(double.Parse(var__game_savdep==""?"0":var__game_savdep,cul)<=25) {
				__game_player2_touchRet="1.65";
				return __game_player2_touchRet;
				}

			if(double.Parse(var__game_savdep==""?"0":var__game_savdep,cul)<=28) {
				__game_player2_touchRet="3.3";
				return __game_player2_touchRet;
				}

			if(double.Parse(var__game_savdep==""?"0":var__game_savdep,cul)<=31) {
				__game_player2_touchRet="5";
				return __game_player2_touchRet;
				}

			if(double.Parse(var__game_savdep==""?"0":var__game_savdep,cul)<=34) {
				__game_player2_touchRet="6.6";
				return __game_player2_touchRet;
				}

			if(double.Parse(var__game_savdep==""?"0":var__game_savdep,cul)<=37) {
				__game_player2_touchRet="8.25";
				return __game_player2_touchRet;
				}

			if(double.Parse(var__game_savdep==""?"0":var__game_savdep,cul)<=40) {
				__game_player2_touchRet="10";
				return __game_player2_touchRet;
				}

			__game_player2_touchRet="";
			}
			catch(Exception Exc){ ShowError(Exc,"__game_player2_touch");}
			return __game_player2_touchRet;
		}


		/// <summary>
		/// Main game step, run every 40 ms while a rally is in play. It repaints the score digits
		/// and the star, bounces the ball off the side walls, and moves the ball. It reverses the
		/// ball on paddle hits, moves the top paddle toward it, and awards a point once the ball
		/// leaves the top or bottom of the play area.
		/// </summary>
		private string __game_timer1_tick()
		{
		string __game_timer1_tickRet="";


			try {
			var__game_g_tick1=(double.Parse(var__game_g_tick1==""?"0":var__game_g_tick1,cul)+1).ToString(cul);
			// Repainting the four digits and the star every tick restores them after the ball's
			// erase rectangle has passed over them.
			__game_drawer.FillRectangle(__game_erasebrush.Value,__game_score1adest.Value);
			__game_drawer.FillRectangle(__game_erasebrush.Value,__game_score1bdest.Value);
			__game_drawer.FillRectangle(__game_erasebrush.Value,__game_score2adest.Value);
			__game_drawer.FillRectangle(__game_erasebrush.Value,__game_score2bdest.Value);
			__game_drawer.DrawImage1(__game_bmp1a.Value,__game_score1asrc.Value,
				__game_score1adest.Value,bool.Parse("false".ToLower(cul)));
			__game_drawer.DrawImage1(__game_bmp1b.Value,__game_score1bsrc.Value,
				__game_score1bdest.Value,bool.Parse("false".ToLower(cul)));
			__game_drawer.DrawImage1(__game_bmp2a.Value,__game_score2asrc.Value,
				__game_score2adest.Value,bool.Parse("false".ToLower(cul)));
			__game_drawer.DrawImage1(__game_bmp2b.Value,__game_score2bsrc.Value,
				__game_score2bdest.Value,bool.Parse("false".ToLower(cul)));
			__game_drawer.FillRectangle(__game_erasebrush.Value,__game_stardest.Value);
			__game_drawer.DrawImage1(__game_bmpstar.Value,__game_starsrc.Value,
				__game_stardest.Value,bool.Parse("false".ToLower(cul)));
			// Right wall: once X reaches width/fixX - 13, which is 227 on a 240-pixel screen, a
			// positive speed is negated. The sign check stops the speed flipping back while the
			// ball is still past the edge.
			if(__game_balldest.X>=System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/fixX-13) {
				if((((string[])var__game_b_speed)[0]==null?0:double.Parse(((string[])var__game_b_speed)[0]==""?"0":((string[])var__game_b_speed)[0],cul))>0) {
					((string[])var__game_b_speed)[0]= (0-(((string[])var__game_b_speed)[0]==null?0:double.Parse(((string[])var__game_b_speed)[0]==""?"0":((string[])var__game_b_speed)[0],cul))).ToString(cul);
					}
				}

			// Left wall at X 8, mirrored: only a negative speed is negated.
			if(__game_balldest.X<=8) {
				if((((string[])var__game_b_speed)[0]==null?0:double.Parse(((string[])var__game_b_speed)[0]==""?"0":((string[])var__game_b_speed)[0],cul))<0) {
					((string[])var__game_b_speed)[0]= (0-(((string[])var__game_b_speed)[0]==null?0:double.Parse(((string[])var__game_b_speed)[0]==""?"0":((string[])var__game_b_speed)[0],cul))).ToString(cul);
					}
				}
			__game_drawer.FillRectangle(__game_erasebrush.Value,__game_balldest.Value);
			// Adds horizontal speed to X and truncates to int, so a speed of 8.25 moves the ball 8
			// pixels from a whole-number X.
			__game_balldest.X=(int)(__game_balldest.X+(((string[])var__game_b_speed)[0]==null?0:double.Parse(((string[])var__game_b_speed)[0]==""?"0":((string[])var__game_b_speed)[0],cul)));
			// After a star touch the ball travels 10 extra pixels per tick in its current vertical
			// direction. With speed -10 (falling) Y grows by 20; with speed 10 Y shrinks by 20. A
			// speed of 0 takes the upward branch.
			if(var__game_s_touch.ToLower(cul)=="true") {
				if((((string[])var__game_b_speed)[1]==null?0:double.Parse(((string[])var__game_b_speed)[1]==""?"0":((string[])var__game_b_speed)[1],cul))<0) {
					__game_balldest.Y=(int)(__game_balldest.Y-(((string[])var__game_b_speed)[1]==null?0:double.Parse(((string[])var__game_b_speed)[1]==""?"0":((string[])var__game_b_speed)[1],cul))+10);
					}
				else {
					__game_balldest.Y=(int)(__game_balldest.Y-(((string[])var__game_b_speed)[1]==null?0:double.Parse(((string[])var__game_b_speed)[1]==""?"0":((string[])var__game_b_speed)[1],cul))-10);
					}
				}
			else {
				__game_balldest.Y=(int)(__game_balldest.Y-(((string[])var__game_b_speed)[1]==null?0:double.Parse(((string[])var__game_b_speed)[1]==""?"0":((string[])var__game_b_speed)[1],cul)));
				}
			__game_drawer.DrawImage1(__game_bmpball.Value,__game_ballsrc.Value,
				__game_balldest.Value,bool.Parse("true".ToLower(cul)));
			// Top paddle hit: the ball must be above player 2's Y + 30, moving up, and with X
			// strictly inside the paddle's 40 pixels. Vertical speed is then negated, and
			// horizontal speed comes from where it struck.
			if(__game_balldest.Y<__game_player2dest.Y+30) {
				if((((string[])var__game_b_speed)[1]==null?0:double.Parse(((string[])var__game_b_speed)[1]==""?"0":((string[])var__game_b_speed)[1],cul))>0) {
					if(__game_balldest.X>__game_player2dest.X) {
						if(__game_balldest.X<__game_player2dest.X+40) {
							((string[])var__game_b_speed)[1]= (0-(((string[])var__game_b_speed)[1]==null?0:double.Parse(((string[])var__game_b_speed)[1]==""?"0":((string[])var__game_b_speed)[1],cul))).ToString(cul);
							((string[])var__game_b_speed)[0]= __game_player2_touch();
							if(LCompareEqual(var__main_g_sound_on,"true")) {
								Other.Sound(Path.Combine(b4pdir,b4pdir+"\\1.wav"));
								}
							var__game_s_touch="false";
							}
						}
					}
				}

			// Bottom paddle hit: the ball's lower edge (Y + 10) must pass player 1's Y - 10 while
			// falling, with X inside the paddle.
			if(__game_balldest.Y+10>__game_player1dest.Y-10) {
				if((((string[])var__game_b_speed)[1]==null?0:double.Parse(((string[])var__game_b_speed)[1]==""?"0":((string[])var__game_b_speed)[1],cul))<0) {
					if(__game_balldest.X>__game_player1dest.X) {
						if(__game_balldest.X<__game_player1dest.X+40) {
							((string[])var__game_b_speed)[1]= (0-(((string[])var__game_b_speed)[1]==null?0:double.Parse(((string[])var__game_b_speed)[1]==""?"0":((string[])var__game_b_speed)[1],cul))).ToString(cul);
							((string[])var__game_b_speed)[0]= __game_player1_touch();
							if(LCompareEqual(var__main_g_sound_on,"true")) {
								Other.Sound(Path.Combine(b4pdir,b4pdir+"\\2.wav"));
								}
							var__game_s_touch="false";
							}
						}
					}
				}
			// The computer paddle chases the ball centre. When the ball centre is right of the
			// paddle centre (X + 20), the paddle moves right by p2_speed, clamped so its right
			// edge stays 8 pixels inside the screen, which is X 192 on a 240-pixel screen. The
			// next block mirrors this to the left with a floor of 8, and when the centres are
			// equal neither block runs.
			if(__game_balldest.X+5>__game_player2dest.X+20) {
				__game_drawer.FillRectangle(__game_erasebrush.Value,__game_player2dest.Value);
				__game_player2dest.X=(int)(__game_player2dest.X+double.Parse(var__game_p2_speed==""?"0":var__game_p2_speed,cul));
				if(__game_player2dest.X+40>(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/fixX-8)) {
					__game_player2dest.X=(int)(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/fixX-48);
					}
				__game_drawer.DrawImage1(__game_bmpplayer2.Value,__game_player2src.Value,
					__game_player2dest.Value,bool.Parse("true".ToLower(cul)));
				}

			if(__game_balldest.X+5<__game_player2dest.X+20) {
				__game_drawer.FillRectangle(__game_erasebrush.Value,__game_player2dest.Value);
				__game_player2dest.X=(int)(__game_player2dest.X-double.Parse(var__game_p2_speed==""?"0":var__game_p2_speed,cul));
				if(__game_player2dest.X<8) {
					__game_player2dest.X=8;
					}
				__game_drawer.DrawImage1(__game_bmpplayer2.Value,__game_player2src.Value,
					__game_player2dest.Value,bool.Parse("true".ToLower(cul)));
				}

			// Once the ball is fully above the top (Y + 10 < 0), the bottom player scores and
			// serves next. The early return skips the final refresh because __game_display_end and
			// __game_init_game each refresh.
			if(__game_balldest.Y+10<0) {
				var__game_p1_win="true";
				var__game_g_score1=(double.Parse(var__game_g_score1==""?"0":var__game_g_score1,cul)+1).ToString(cul);
				// Scores come from double.ToString, so the 21st point is exactly the string "21".
				if(LCompareEqual(var__game_g_score1,"21")) {
					__game_display_end();
					}
				else {
					__game_init_game();
					}
				return __game_timer1_tickRet;
				}
			else {
				// Once the ball's lower edge passes the usable height, the top player scores and
				// the bottom player loses the serve.
				if(__game_balldest.Y+10>(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height-52*scaleY)/fixY) {
					var__game_p1_win="false";
					var__game_g_score2=(double.Parse(var__game_g_score2==""?"0":var__game_g_score2,cul)+1).ToString(cul);
					if(LCompareEqual(var__game_g_score2,"21")) {
						__game_display_end();
						}
					else {
						__game_init_game();
						}
					return __game_timer1_tickRet;
					}
				}
			__game_screen_refresh();
			}
			catch(Exception Exc){ ShowError(Exc,"__game_timer1_tick");}
			return __game_timer1_tickRet;
		}


		/// <summary>
		/// Shows the star. On the first tick after play starts (tick3 equal to "1"), it picks one
		/// of four spots at one and two thirds of the play width and height and copies it into
		/// s_pos. For 240 by 268 the spots are 80,89 / 160,89 / 80,178 / 160,178. Later ticks only
		/// erase and redraw the star in place.
		/// </summary>
		private string __game_timer3_tick()
		{
		string __game_timer3_tickRet="";


			try {
			var__game_g_tick3=(double.Parse(var__game_g_tick3==""?"0":var__game_g_tick3,cul)+1).ToString(cul);
			__game_drawer.FillRectangle(__game_erasebrush.Value,__game_stardest.Value);
			if(LCompareEqual(var__game_g_tick3,"1")) {
				// Random.Next excludes its upper bound, so this yields 0 to 3, and each value has
				// a branch below.
				var__game_s_nb=rnd.Next(0,4).ToString(cul);
				var__game_s_display="true";
				if(LCompareEqual(var__game_s_nb,"0")) {
					__game_stardest.X=(int)((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/fixX)/3);
					__game_stardest.Y=(int)(((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height-52*scaleY)/fixY)/3);
					}
				if(LCompareEqual(var__game_s_nb,"1")) {
					__game_stardest.X=(int)((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/fixX)/3*2);
					__game_stardest.Y=(int)(((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height-52*scaleY)/fixY)/3);
					}
				if(LCompareEqual(var__game_s_nb,"2")) {
					__game_stardest.X=(int)((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/fixX)/3);
					__game_stardest.Y=(int)(((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height-52*scaleY)/fixY)/3*2);
					}
				if(LCompareEqual(var__game_s_nb,"3")) {
					__game_stardest.X=(int)((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/fixX)/3*2);
					__game_stardest.Y=(int)(((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height-52*scaleY)/fixY)/3*2);
					}
				((string[])var__game_s_pos)[0]= __game_stardest.X.ToString(cul);
				((string[])var__game_s_pos)[1]= __game_stardest.Y.ToString(cul);
				}

			__game_drawer.DrawImage1(__game_bmpstar.Value,__game_starsrc.Value,
				__game_stardest.Value,bool.Parse("true".ToLower(cul)));
			__game_screen_refresh();
			}
			catch(Exception Exc){ ShowError(Exc,"__game_timer3_tick");}
			return __game_timer3_tickRet;
		}


		/// <summary>
		/// Slides the options form's back button, menu9, off to the left in 25 steps.
		/// </summary>
		private string __main_remove_formoptions()
		{
		string __main_remove_formoptionsRet="";
		string var__main_m="";
		double j;


			try {
			var__main_m="0";
			j=double.Parse(var__main_m,cul);
			while(j>=-240) {
				__main_menu9.Left=(int)(double.Parse(var__main_m==""?"0":var__main_m,cul)*fixX);
				__main_menu9.Refresh();
				__main_formoptions.Refresh();
				j=j-10;
				var__main_m=j.ToString(cul);
				}
			}
			catch(Exception Exc){ ShowError(Exc,"__main_remove_formoptions");}
			return __main_remove_formoptionsRet;
		}


		/// <summary>
		/// Toggles music. Switching it off stops the replay timer and plays silence.wav; switching
		/// it on restarts the timer and plays music.wav at once.
		/// </summary>
		private string __main_option2_click()
		{
		string __main_option2_clickRet="";

			try {
			if(LCompareEqual(var__main_g_music_on,"true")) {
				var__main_g_music_on="false";
				__main_timermusic.Enabled=bool.Parse("false".ToLower(cul));
				Other.Sound(Path.Combine(b4pdir,b4pdir+"\\silence.wav"));
				}
			else {
				var__main_g_music_on="true";
				__main_timermusic.Enabled=bool.Parse("true".ToLower(cul));
				Other.Sound(Path.Combine(b4pdir,b4pdir+"\\music.wav"));
				}
			}
			catch(Exception Exc){ ShowError(Exc,"__main_option2_click");}
			return __main_option2_clickRet;
		}


		/// <summary>
		/// Medium level: top paddle speed 5 and vertical ball speed 10.
		/// </summary>
		private string __main_menu7_click()
		{
		string __main_menu7_clickRet="";

			try {
			__main_remove_formlevel();
			var__game_p2_speed="5";
			((string[])var__game_b_speed)[1]= "10";
			__game_start_game();
			}
			catch(Exception Exc){ ShowError(Exc,"__main_menu7_click");}
			return __main_menu7_clickRet;
		}


		/// <summary>
		/// Opens the level form: slides the main buttons out, parks every button off screen, shows
		/// the level form and slides its three buttons in.
		/// </summary>
		private string __main_menu1_click()
		{
		string __main_menu1_clickRet="";

			try {
			__main_remove_formmenu();
			__main_remove_button();
			__main_set_fullscreen();
			__main_formlevel.show();
			__main_add_formlevel();
			}
			catch(Exception Exc){ ShowError(Exc,"__main_menu1_click");}
			return __main_menu1_clickRet;
		}


		/// <summary>
		/// Drags the bottom paddle so its new X is the touch x minus the grip offset. A move that
		/// would put the left edge under 8, or the right edge past width - 8, is ignored entirely
		/// and the paddle stays where it was. On a 240-pixel screen X must stay between 8 and 192.
		/// </summary>
		private string __game_formgame_mousemove(string var__game_x,string var__game_y)
		{
		string __game_formgame_mousemoveRet="";
		
			try {
			var__game_p1_dep=(double.Parse(var__game_x==""?"0":var__game_x,cul)-double.Parse(var__game_p1_sx==""?"0":var__game_p1_sx,cul)).ToString(cul);
			if(double.Parse(var__game_p1_dep==""?"0":var__game_p1_dep,cul)<8
				|| double.Parse(var__game_p1_dep==""?"0":var__game_p1_dep,cul)+40>System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/fixX-8) {
				return __game_formgame_mousemoveRet;
				}
			__game_drawer.FillRectangle(__game_erasebrush.Value,__game_player1dest.Value);
			__game_player1dest.X=(int)(double.Parse(var__game_p1_dep==""?"0":var__game_p1_dep,cul));
			__game_drawer.DrawImage1(__game_bmpplayer1.Value,__game_player1src.Value,
				__game_player1dest.Value,bool.Parse("true".ToLower(cul)));
			}
			catch(Exception Exc){ ShowError(Exc,"__game_formgame_mousemove");}
			return __game_formgame_mousemoveRet;
		}


		/// <summary>
		/// Opens the options form. Both checkboxes are placed 30 units from the left, at 80 and 100
		/// units down, before the form is shown and its back button slides in.
		/// </summary>
		private string __main_menu2_click()
		{
		string __main_menu2_clickRet="";


			try {
			__main_remove_formmenu();
			__main_option1.Left=(int)(30*fixX);
			__main_option2.Left=(int)(30*fixX);
			__main_option1.Top=(int)(80*fixY);
			__main_option2.Top=(int)(100*fixY);
			__main_option1.Height=(int)(20*fixY);
			__main_option2.Height=(int)(20*fixY);
			// Width is (screen width/fixX - 40)*fixX, for example 200 pixels on a 240-pixel screen
			// with fixX at 1.
			__main_option1.Width=(int)((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/fixX-40)*fixX);
			__main_option2.Width=(int)((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/fixX-40)*fixX);
			__main_option1.Text="Désactiver les sons d'ambiance";
			__main_option2.Text="Désactiver la musique";
			__main_remove_button();
			__main_set_fullscreen();
			__main_formoptions.show();
			__main_add_formoptions();
			}
			catch(Exception Exc){ ShowError(Exc,"__main_menu2_click");}
			return __main_menu2_clickRet;
		}


		/// <summary>
		/// Slides the three level buttons (menu6 to menu8) in from the left, one after another,
		/// ending at Left 0.
		/// </summary>
		private string __main_add_formlevel()
		{
		string __main_add_formlevelRet="";
		string var__main_m="";
		double j;


			try {
			var__main_m="-240";
			j=double.Parse(var__main_m,cul);
			while(j<=0) {
				__main_menu6.Left=(int)(double.Parse(var__main_m==""?"0":var__main_m,cul)*fixX);
				__main_menu6.Refresh();
				__main_formlevel.Refresh();
				j=j+10;
				var__main_m=j.ToString(cul);
				}
			var__main_m="-240";
			j=double.Parse(var__main_m,cul);
			while(j<=0) {
				__main_menu7.Left=(int)(double.Parse(var__main_m==""?"0":var__main_m,cul)*fixX);
				__main_menu7.Refresh();
				__main_formlevel.Refresh();
				j=j+10;
				var__main_m=j.ToString(cul);
				}
			var__main_m="-240";
			j=double.Parse(var__main_m,cul);
			while(j<=0) {
				__main_menu8.Left=(int)(double.Parse(var__main_m==""?"0":var__main_m,cul)*fixX);
				__main_menu8.Refresh();
				__main_formlevel.Refresh();
				j=j+10;
				var__main_m=j.ToString(cul);
				}
			}
			catch(Exception Exc){ ShowError(Exc,"__main_add_formlevel");}
			return __main_add_formlevelRet;
		}


		/// <summary>
		/// Sizes the about label to the screen width minus 50 and half the usable height, and
		/// places the back button 50 units above the usable bottom, then slides it in.
		/// </summary>
		private string __main_add_formpropos()
		{
		string __main_add_formproposRet="";
		string var__main_m="";
		double j;

			try {
			__main_propos.Width=(int)((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/fixX-50)*fixX);
			__main_propos.Height=(int)(((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height-52*scaleY)/fixY)/2*fixY);
			__main_propos.Top=(int)(80*fixY);
			__main_propos.Left=(int)(30*fixX);
			__main_menu5.Top=(int)(((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height-52*scaleY)/fixY-50)*fixY);
			var__main_m="-240";
			j=double.Parse(var__main_m,cul);
			while(j<=0) {
				__main_menu5.Left=(int)(double.Parse(var__main_m==""?"0":var__main_m,cul)*fixX);
				__main_menu5.Refresh();
				__main_formpropos.Refresh();
				j=j+10;
				var__main_m=j.ToString(cul);
				}
			}
			catch(Exception Exc){ ShowError(Exc,"__main_add_formpropos");}
			return __main_add_formproposRet;
		}


		/// <summary>
		/// Ends a match. It stops the ball and star timers, starts the end animation in timer2 at
		/// 40 ms, and marks play as stopped. It then moves the ball to Y -50, off screen, and
		/// refreshes.
		/// </summary>
		private string __game_display_end()
		{
		string __game_display_endRet="";

			try {
			__game_timer1.Enabled=bool.Parse("false".ToLower(cul));
			__game_timer2.Enabled=bool.Parse("true".ToLower(cul));
			__game_timer2.Interval=40;
			__game_timer3.Enabled=bool.Parse("false".ToLower(cul));
			var__game_g_onplay="false";
			var__game_s_display="false";
			__game_drawer.FillRectangle(__game_erasebrush.Value,__game_balldest.Value);
			__game_balldest.Y=-50;
			__game_drawer.DrawImage1(__game_bmpball.Value,__game_ballsrc.Value,
				__game_balldest.Value,bool.Parse("true".ToLower(cul)));
			__game_screen_refresh();
			}
			catch(Exception Exc){ ShowError(Exc,"__game_display_end");}
			return __game_display_endRet;
		}


		/// <summary>
		/// Places the options back button 50 units above the usable bottom, then slides it in from
		/// Left -240.
		/// </summary>
		private string __main_add_formoptions()
		{
		string __main_add_formoptionsRet="";
		string var__main_m="";
		double j;

			try {
			__main_menu9.Top=(int)(((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height-52*scaleY)/fixY-50)*fixY);
			var__main_m="-240";
			j=double.Parse(var__main_m,cul);
			while(j<=0) {
				__main_menu9.Left=(int)(double.Parse(var__main_m==""?"0":var__main_m,cul)*fixX);
				__main_menu9.Refresh();
				__main_formoptions.Refresh();
				j=j+10;
				var__main_m=j.ToString(cul);
				}
			}
			catch(Exception Exc){ ShowError(Exc,"__main_add_formoptions");}
			return __main_add_formoptionsRet;
		}

		/// <summary>
		/// Replays music.wav on every music timer tick while music is on. The tick is not acted on
		/// when music is off, although __main_option2_click also disables the timer in that case.
		/// </summary>
		private string __main_timermusic_tick()
		{
		string __main_timermusic_tickRet="";

			try {
			if(LCompareEqual(var__main_g_music_on,"true")) {
				Other.Sound(Path.Combine(b4pdir,b4pdir+"\\music.wav"));
				}
			}
			catch(Exception Exc){ ShowError(Exc,"__main_timermusic_tick");}
			return __main_timermusic_tickRet;
		}


		/// <summary>
		/// Shows the main menu from any state. It parks all buttons, reapplies full screen, shows
		/// FormMenu and slides its four buttons in. It is called at start, from both back buttons
		/// and after a match.
		/// </summary>
		private string __main_init_formmenu()
		{
		string __main_init_formmenuRet="";

			try {
			__main_remove_button();
			__main_set_fullscreen();
			__main_formmenu.show();
			__main_add_formmenu();
			}
			catch(Exception Exc){ ShowError(Exc,"__main_init_formmenu");}
			return __main_init_formmenuRet;
		}


		/// <summary>
		/// Rebuilds both players' two-digit scores from __game_listscore and draws them around the
		/// vertical centre, with player 1 below the middle and player 2 above.
		/// </summary>
		private string __game_init_score()
		{
		string __game_init_scoreRet="";

			try {
			// Tens digit. When the units digit is above 5, Math.Round(score/10) rounds up, so 1 is
			// subtracted; either branch yields the tens digit. For 16: 16 % 10 = 6 > 5, Round(1.6)
			// = 2, and 2 - 1 = 1. For 14, Floor(1.4) = 1. For 6, Round(0.6) - 1 = 0.
			if(double.Parse(var__game_g_score1==""?"0":var__game_g_score1,cul)%10>5) {
				if(htControls["__game_bmp1a"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_bmp1a"]);
				__game_bmp1a=new ImageLib.Bitmap((System.Drawing.Image)__game_listscore[(int)((Math.Round(double.Parse(var__game_g_score1==""?"0":var__game_g_score1,cul)/10,0)-1)%10)]);
				htControls["__game_bmp1a"]=(Object)__game_bmp1a;
				CEnhancedObject.htShemotAzamim[__game_bmp1a]="__game_bmp1a";
				}
			else {
				if(htControls["__game_bmp1a"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_bmp1a"]);
				__game_bmp1a=new ImageLib.Bitmap((System.Drawing.Image)__game_listscore[(int)(Math.Floor(double.Parse(var__game_g_score1==""?"0":var__game_g_score1,cul)/10)%10)]);
				htControls["__game_bmp1a"]=(Object)__game_bmp1a;
				CEnhancedObject.htShemotAzamim[__game_bmp1a]="__game_bmp1a";
				}
			if(htControls["__game_bmp1b"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_bmp1b"]);
			// Units digit is score % 10, so 16 gives image 6.
			__game_bmp1b=new ImageLib.Bitmap((System.Drawing.Image)__game_listscore[(int)(double.Parse(var__game_g_score1==""?"0":var__game_g_score1,cul)%10)]);
			htControls["__game_bmp1b"]=(Object)__game_bmp1b;
			CEnhancedObject.htShemotAzamim[__game_bmp1b]="__game_bmp1b";
			if(htControls["__game_score1asrc"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_score1asrc"]);
			__game_score1asrc=new ImageLib.Rectangle(
				0,0,50,25);
			htControls["__game_score1asrc"]=(Object)__game_score1asrc;
			CEnhancedObject.htShemotAzamim[__game_score1asrc]="__game_score1asrc";
			if(htControls["__game_score1bsrc"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_score1bsrc"]);
			__game_score1bsrc=new ImageLib.Rectangle(
				0,0,50,25);
			htControls["__game_score1bsrc"]=(Object)__game_score1bsrc;
			CEnhancedObject.htShemotAzamim[__game_score1bsrc]="__game_score1bsrc";
			if(htControls["__game_score1adest"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_score1adest"]);
			// With a usable height of 268 the centre is 134. Player 1's tens digit sits at Y 169
			// and its units at 144, both at X 95 on a 240-pixel screen.
			__game_score1adest=new ImageLib.Rectangle(
				(int)(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/fixX/2-25),(int)((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height-52*scaleY)/fixY/2+35),50,25);
			htControls["__game_score1adest"]=(Object)__game_score1adest;
			CEnhancedObject.htShemotAzamim[__game_score1adest]="__game_score1adest";
			if(htControls["__game_score1bdest"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_score1bdest"]);
			__game_score1bdest=new ImageLib.Rectangle(
				(int)(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/fixX/2-25),(int)((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height-52*scaleY)/fixY/2+10),50,25);
			htControls["__game_score1bdest"]=(Object)__game_score1bdest;
			CEnhancedObject.htShemotAzamim[__game_score1bdest]="__game_score1bdest";
			__game_drawer.DrawImage1(__game_bmp1a.Value,__game_score1asrc.Value,
				__game_score1adest.Value,bool.Parse("false".ToLower(cul)));
			__game_drawer.DrawImage1(__game_bmp1b.Value,__game_score1bsrc.Value,
				__game_score1bdest.Value,bool.Parse("false".ToLower(cul)));
			if(double.Parse(var__game_g_score2==""?"0":var__game_g_score2,cul)%10>5) {
				if(htControls["__game_bmp2a"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_bmp2a"]);
				__game_bmp2a=new ImageLib.Bitmap((System.Drawing.Image)__game_listscore[(int)((Math.Round(double.Parse(var__game_g_score2==""?"0":var__game_g_score2,cul)/10,0)-1)%10)]);
				htControls["__game_bmp2a"]=(Object)__game_bmp2a;
				CEnhancedObject.htShemotAzamim[__game_bmp2a]="__game_bmp2a";
				}
			else {
				if(htControls["__game_bmp2a"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_bmp2a"]);
				__game_bmp2a=new ImageLib.Bitmap((System.Drawing.Image)__game_listscore[(int)(Math.Floor(double.Parse(var__game_g_score2==""?"0":var__game_g_score2,cul)/10)%10)]);
				htControls["__game_bmp2a"]=(Object)__game_bmp2a;
				CEnhancedObject.htShemotAzamim[__game_bmp2a]="__game_bmp2a";
				}
			if(htControls["__game_bmp2b"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_bmp2b"]);
			__game_bmp2b=new ImageLib.Bitmap((System.Drawing.Image)__game_listscore[(int)(double.Parse(var__game_g_score2==""?"0":var__game_g_score2,cul)%10)]);
			htControls["__game_bmp2b"]=(Object)__game_bmp2b;
			CEnhancedObject.htShemotAzamim[__game_bmp2b]="__game_bmp2b";
			if(htControls["__game_score2asrc"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_score2asrc"]);
			__game_score2asrc=new ImageLib.Rectangle(
				0,0,50,25);
			htControls["__game_score2asrc"]=(Object)__game_score2asrc;
			CEnhancedObject.htShemotAzamim[__game_score2asrc]="__game_score2asrc";
			if(htControls["__game_score2bsrc"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_score2bsrc"]);
			__game_score2bsrc=new ImageLib.Rectangle(
				0,0,50,25);
			htControls["__game_score2bsrc"]=(Object)__game_score2bsrc;
			CEnhancedObject.htShemotAzamim[__game_score2bsrc]="__game_score2bsrc";
			if(htControls["__game_score2adest"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_score2adest"]);
			// Player 2's tens digit sits at Y 104 and its units at 79, above the centre line.
			__game_score2adest=new ImageLib.Rectangle(
				(int)(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/fixX/2-25),(int)((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height-52*scaleY)/fixY/2-30),50,25);
			htControls["__game_score2adest"]=(Object)__game_score2adest;
			CEnhancedObject.htShemotAzamim[__game_score2adest]="__game_score2adest";
			if(htControls["__game_score2bdest"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__game_score2bdest"]);
			__game_score2bdest=new ImageLib.Rectangle(
				(int)(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width/fixX/2-25),(int)((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height-52*scaleY)/fixY/2-55),50,25);
			htControls["__game_score2bdest"]=(Object)__game_score2bdest;
			CEnhancedObject.htShemotAzamim[__game_score2bdest]="__game_score2bdest";
			__game_drawer.DrawImage1(__game_bmp2a.Value,__game_score2asrc.Value,
				__game_score2adest.Value,bool.Parse("false".ToLower(cul)));
			__game_drawer.DrawImage1(__game_bmp2b.Value,__game_score2bsrc.Value,
				__game_score2bdest.Value,bool.Parse("false".ToLower(cul)));
			}
			catch(Exception Exc){ ShowError(Exc,"__game_init_score");}
			return __game_init_scoreRet;
		}


		/// <summary>
		/// Back button of the about form: slides menu5 out, then returns to the main menu.
		/// </summary>
		private string __main_menu5_click()
		{
		string __main_menu5_clickRet="";

			try {
			__main_remove_formpropos();
			__main_init_formmenu();
			}
			catch(Exception Exc){ ShowError(Exc,"__main_menu5_click");}
			return __main_menu5_clickRet;
		}


		/// <summary>
		/// Easiest level: top paddle speed 2 and vertical ball speed 7.
		/// </summary>
		private string __main_menu6_click()
		{
		string __main_menu6_clickRet="";

			try {
			__main_remove_formlevel();
			var__game_p2_speed="2";
			((string[])var__game_b_speed)[1]= "7";
			__game_start_game();
			}
			catch(Exception Exc){ ShowError(Exc,"__main_menu6_click");}
			return __main_menu6_clickRet;
		}


        /// <summary>
        /// Signatures for the handlers stored in htSubs. del0 takes no arguments and del2 takes the
        /// two coordinate strings of the mouse handlers. Every handler returns a string.
        /// </summary>
        public delegate string del0();
        public delegate string del1(string a);
        public delegate string del2(string a,string b);
        public delegate string del3(string a,string b,string c);

		/// <summary>
		/// Registers every handler in htSubs under its own name, then builds the forms, controls,
		/// timers and image lists and adds each to htControls under its field name. Each child
		/// control is created after the form it joins. Timers start disabled at 500 ms and receive
		/// their real intervals when play or music starts.
		/// </summary>
		private void initialize() {

			htSubs.Add("__main_menu6_click", new del0(__main_menu6_click));
			htSubs.Add("__main_menu5_click", new del0(__main_menu5_click));
			htSubs.Add("__game_init_score", new del0(__game_init_score));
			htSubs.Add("__main_init_formmenu", new del0(__main_init_formmenu));
			htSubs.Add("__main_timermusic_tick", new del0(__main_timermusic_tick));
			htSubs.Add("__main_add_formoptions", new del0(__main_add_formoptions));
			htSubs.Add("__game_display_end", new del0(__game_display_end));
			htSubs.Add("__main_add_formpropos", new del0(__main_add_formpropos));
			htSubs.Add("__main_add_formlevel", new del0(__main_add_formlevel));
			htSubs.Add("__main_menu2_click", new del0(__main_menu2_click));
			// The mouse handlers are the only ones registered as del2, taking the touch x and y as
			// strings.
			htSubs.Add("__game_formgame_mousemove", new del2(__game_formgame_mousemove));
			htSubs.Add("__main_menu1_click", new del0(__main_menu1_click));
			htSubs.Add("__main_menu7_click", new del0(__main_menu7_click));
			htSubs.Add("__main_option2_click", new del0(__main_option2_click));
			htSubs.Add("__main_remove_formoptions", new del0(__main_remove_formoptions));
			htSubs.Add("__game_timer3_tick", new del0(__game_timer3_tick));
			htSubs.Add("__game_timer1_tick", new del0(__game_timer1_tick));
			htSubs.Add("__game_player2_touch", new del0(__game_player2_touch));
			htSubs.Add("__main_set_fullscreen", new del0(__main_set_fullscreen));
			htSubs.Add("__main_menu8_click", new del0(__main_menu8_click));
			htSubs.Add("__main_menu3_click", new del0(__main_menu3_click));
			htSubs.Add("__main_option1_click", new del0(__main_option1_click));
			htSubs.Add("__game_screen_refresh", new del0(__game_screen_refresh));
			htSubs.Add("__game_formgame_mousedown", new del2(__game_formgame_mousedown));
			htSubs.Add("__main_remove_formlevel", new del0(__main_remove_formlevel));
			htSubs.Add("__main_remove_formpropos", new del0(__main_remove_formpropos));
			htSubs.Add("__main_menu4_click", new del0(__main_menu4_click));
			htSubs.Add("__game_timer2_tick", new del0(__game_timer2_tick));
			htSubs.Add("__game_player1_touch", new del0(__game_player1_touch));
			htSubs.Add("__main_menu9_click", new del0(__main_menu9_click));
			htSubs.Add("__main_app_start", new del0(__main_app_start));
			htSubs.Add("__main_add_formmenu", new del0(__main_add_formmenu));
			htSubs.Add("__main_remove_button", new del0(__main_remove_button));
			htSubs.Add("__game_start_game", new del0(__game_start_game));
			htSubs.Add("__main_remove_formmenu", new del0(__main_remove_formmenu));
			htSubs.Add("__game_init_game", new del0(__game_init_game));

			__main_formpropos=new CEnhancedForm(this);
			__main_formpropos.name="__main_formpropos";
			__main_formpropos.Text="NeoPong";
			__main_formpropos.BackColor=Color.FromArgb((Int32)(-2302756));
			// Paints the form's own drawing surface with its back colour, so it has a filled
			// background before any bitmap is set.
			__main_formpropos.graphics.FillRectangle(new SolidBrush(__main_formpropos.BackColor),0,0,__main_formpropos.Width,__main_formpropos.Height);
			__main_formpropos.AddEvents();
			htControls.Add("__main_formpropos", __main_formpropos);



			__main_propos=new CEnhancedLabel(this);
			__main_propos.name="__main_propos";
			// This geometry is only a starting point, since __main_add_formpropos resizes and
			// repositions the label from the screen size.
			__main_propos.Left=30;
			__main_propos.Top=60;
			__main_propos.Width=150;
			__main_propos.Height=150;
			__main_propos.Text="";
			__main_propos.BackColor=Color.FromArgb((Int32)(-1));
			__main_propos.ForeColor=Color.FromArgb((Int32)(-16777216));
			__main_propos.Enabled=true;
			__main_propos.Visible=true;
			__main_propos.Transparent=false;
			__main_formpropos.Controls.Add(__main_propos);
			__main_propos.Font=new Font(__main_propos.Font.Name,(float)9,__main_propos.Font.Style);
			htControls.Add("__main_propos", __main_propos);




			__main_menu5=new CEnhancedImageButton(this);
			__main_menu5.name="__main_menu5";
			__main_menu5.Left=0;
			__main_menu5.Top=220;
			__main_menu5.Width=240;
			__main_menu5.Height=25;
			__main_menu5.Text="";
			__main_menu5.BackColor=Color.FromArgb((Int32)(-2830136));
			__main_menu5.ForeColor=Color.FromArgb((Int32)(-16777216));
			__main_menu5.imageMode="cCenterImage";
			__main_menu5.Transparent=true;
			__main_menu5.Enabled=true;
			__main_menu5.Visible=true;
			__main_menu5.AddEvents();
			__main_formpropos.Controls.Add(__main_menu5);
			__main_menu5.Font=new Font(__main_menu5.Font.Name,(float)9,__main_menu5.Font.Style);
			htControls.Add("__main_menu5", __main_menu5);



			__main_formmenu=new CEnhancedForm(this);
			__main_formmenu.name="__main_formmenu";
			__main_formmenu.Text="NeoPong";
			__main_formmenu.BackColor=Color.FromArgb((Int32)(-2302756));
			__main_formmenu.graphics.FillRectangle(new SolidBrush(__main_formmenu.BackColor),0,0,__main_formmenu.Width,__main_formmenu.Height);
			__main_formmenu.AddEvents();
			htControls.Add("__main_formmenu", __main_formmenu);



			__main_timermusic=new CEnhancedTimer(this);
			__main_timermusic.name="__main_timermusic";
			__main_timermusic.Enabled=false;
			__main_timermusic.Interval=500;
			__main_timermusic.AddEvents();
			htControls.Add("__main_timermusic", __main_timermusic);



			// Images must be added in this order, because __main_app_start reads them by index.
			__main_listmenu=new ArrayList();
			__main_listmenu.Add(Other.GetBitmapFromResource("b4p.bgmenu.jpg"));
			__main_listmenu.Add(Other.GetBitmapFromResource("b4p.menu1.png"));
			__main_listmenu.Add(Other.GetBitmapFromResource("b4p.menu2.png"));
			__main_listmenu.Add(Other.GetBitmapFromResource("b4p.menu3.png"));
			__main_listmenu.Add(Other.GetBitmapFromResource("b4p.menu4.png"));
			__main_listmenu.Add(Other.GetBitmapFromResource("b4p.menu5.png"));
			__main_listmenu.Add(Other.GetBitmapFromResource("b4p.menu6.png"));
			__main_listmenu.Add(Other.GetBitmapFromResource("b4p.menu7.png"));
			__main_listmenu.Add(Other.GetBitmapFromResource("b4p.menu8.png"));
			__main_listmenu.Add(Other.GetBitmapFromResource("b4p.menu9.png"));
			__main_listmenu.Add(Other.GetBitmapFromResource("b4p.menu10.png"));
			htControls.Add("__main_listmenu", __main_listmenu);




			__main_menu4=new CEnhancedImageButton(this);
			__main_menu4.name="__main_menu4";
			__main_menu4.Left=0;
			__main_menu4.Top=200;
			__main_menu4.Width=240;
			__main_menu4.Height=25;
			__main_menu4.Text="";
			__main_menu4.BackColor=Color.FromArgb((Int32)(-2830136));
			__main_menu4.ForeColor=Color.FromArgb((Int32)(-16777216));
			__main_menu4.imageMode="cCenterImage";
			__main_menu4.Transparent=true;
			__main_menu4.Enabled=true;
			__main_menu4.Visible=true;
			__main_menu4.AddEvents();
			__main_formmenu.Controls.Add(__main_menu4);
			__main_menu4.Font=new Font(__main_menu4.Font.Name,(float)10,__main_menu4.Font.Style);
			htControls.Add("__main_menu4", __main_menu4);



			__main_menu3=new CEnhancedImageButton(this);
			__main_menu3.name="__main_menu3";
			__main_menu3.Left=0;
			__main_menu3.Top=165;
			__main_menu3.Width=240;
			__main_menu3.Height=25;
			__main_menu3.Text="";
			__main_menu3.BackColor=Color.FromArgb((Int32)(-2830136));
			__main_menu3.ForeColor=Color.FromArgb((Int32)(-16777216));
			__main_menu3.imageMode="cCenterImage";
			__main_menu3.Transparent=true;
			__main_menu3.Enabled=true;
			__main_menu3.Visible=true;
			__main_menu3.AddEvents();
			__main_formmenu.Controls.Add(__main_menu3);
			__main_menu3.Font=new Font(__main_menu3.Font.Name,(float)10,__main_menu3.Font.Style);
			htControls.Add("__main_menu3", __main_menu3);




			__main_menu2=new CEnhancedImageButton(this);
			__main_menu2.name="__main_menu2";
			__main_menu2.Left=0;
			__main_menu2.Top=130;
			__main_menu2.Width=240;
			__main_menu2.Height=25;
			__main_menu2.Text="";
			__main_menu2.BackColor=Color.FromArgb((Int32)(-2830136));
			__main_menu2.ForeColor=Color.FromArgb((Int32)(-16777216));
			__main_menu2.imageMode="cCenterImage";
			__main_menu2.Transparent=true;
			__main_menu2.Enabled=true;
			__main_menu2.Visible=true;
			__main_menu2.AddEvents();
			__main_formmenu.Controls.Add(__main_menu2);
			__main_menu2.Font=new Font(__main_menu2.Font.Name,(float)10,__main_menu2.Font.Style);
			htControls.Add("__main_menu2", __main_menu2);




			__main_menu1=new CEnhancedImageButton(this);
			__main_menu1.name="__main_menu1";
			__main_menu1.Left=0;
			__main_menu1.Top=95;
			__main_menu1.Width=240;
			__main_menu1.Height=25;
			__main_menu1.Text="";
			__main_menu1.BackColor=Color.FromArgb((Int32)(-2830136));
			__main_menu1.ForeColor=Color.FromArgb((Int32)(-16777216));
			// Only menu1 uses cStretchImage; the other image buttons use cCenterImage.
			__main_menu1.imageMode="cStretchImage";
			__main_menu1.Transparent=true;
			__main_menu1.Enabled=true;
			__main_menu1.Visible=true;
			__main_menu1.AddEvents();
			__main_formmenu.Controls.Add(__main_menu1);
			__main_menu1.Font=new Font(__main_menu1.Font.Name,(float)10,__main_menu1.Font.Style);
			htControls.Add("__main_menu1", __main_menu1);



			__main_formoptions=new CEnhancedForm(this);
			__main_formoptions.name="__main_formoptions";
			__main_formoptions.Text="NeoPong";
			__main_formoptions.BackColor=Color.FromArgb((Int32)(-2302756));
			__main_formoptions.graphics.FillRectangle(new SolidBrush(__main_formoptions.BackColor),0,0,__main_formoptions.Width,__main_formoptions.Height);
			__main_formoptions.AddEvents();
			htControls.Add("__main_formoptions", __main_formoptions);




			__main_option2=new CEnhancedCheckBox(this);
			__main_option2.name="__main_option2";
			__main_option2.Left=95;
			__main_option2.Top=95;
			__main_option2.Width=85;
			__main_option2.Height=25;
			__main_option2.Text="";
			__main_option2.BackColor=Color.FromArgb((Int32)(-1));
			__main_option2.ForeColor=Color.FromArgb((Int32)(-16777216));
			__main_option2.Enabled=true;
			__main_option2.Visible=true;
			__main_option2.Checked=false;
			__main_option2.AddEvents();
			__main_formoptions.Controls.Add(__main_option2);
			__main_option2.Font=new Font(__main_option2.Font.Name,(float)9,__main_option2.Font.Style);
			htControls.Add("__main_option2", __main_option2);




			__main_option1=new CEnhancedCheckBox(this);
			__main_option1.name="__main_option1";
			__main_option1.Left=15;
			__main_option1.Top=55;
			__main_option1.Width=85;
			__main_option1.Height=25;
			__main_option1.Text="";
			__main_option1.BackColor=Color.FromArgb((Int32)(-1));
			__main_option1.ForeColor=Color.FromArgb((Int32)(-16777216));
			__main_option1.Enabled=true;
			__main_option1.Visible=true;
			__main_option1.Checked=false;
			__main_option1.AddEvents();
			__main_formoptions.Controls.Add(__main_option1);
			__main_option1.Font=new Font(__main_option1.Font.Name,(float)9,__main_option1.Font.Style);
			htControls.Add("__main_option1", __main_option1);




			__main_menu9=new CEnhancedImageButton(this);
			__main_menu9.name="__main_menu9";
			__main_menu9.Left=95;
			__main_menu9.Top=95;
			__main_menu9.Width=85;
			__main_menu9.Height=30;
			__main_menu9.Text="";
			__main_menu9.BackColor=Color.FromArgb((Int32)(-2830136));
			__main_menu9.ForeColor=Color.FromArgb((Int32)(-16777216));
			__main_menu9.imageMode="cCenterImage";
			__main_menu9.Transparent=true;
			__main_menu9.Enabled=true;
			__main_menu9.Visible=true;
			__main_menu9.AddEvents();
			__main_formoptions.Controls.Add(__main_menu9);
			__main_menu9.Font=new Font(__main_menu9.Font.Name,(float)9,__main_menu9.Font.Style);
			htControls.Add("__main_menu9", __main_menu9);



			__main_formlevel=new CEnhancedForm(this);
			__main_formlevel.name="__main_formlevel";
			__main_formlevel.Text="NeoPong";
			__main_formlevel.BackColor=Color.FromArgb((Int32)(-2302756));
			__main_formlevel.graphics.FillRectangle(new SolidBrush(__main_formlevel.BackColor),0,0,__main_formlevel.Width,__main_formlevel.Height);
			__main_formlevel.AddEvents();
			htControls.Add("__main_formlevel", __main_formlevel);




			__main_menu8=new CEnhancedImageButton(this);
			__main_menu8.name="__main_menu8";
			__main_menu8.Left=0;
			__main_menu8.Top=180;
			__main_menu8.Width=240;
			__main_menu8.Height=25;
			__main_menu8.Text="";
			__main_menu8.BackColor=Color.FromArgb((Int32)(-2830136));
			__main_menu8.ForeColor=Color.FromArgb((Int32)(-16777216));
			__main_menu8.imageMode="cCenterImage";
			__main_menu8.Transparent=true;
			__main_menu8.Enabled=true;
			__main_menu8.Visible=true;
			__main_menu8.AddEvents();
			__main_formlevel.Controls.Add(__main_menu8);
			__main_menu8.Font=new Font(__main_menu8.Font.Name,(float)9,__main_menu8.Font.Style);
			htControls.Add("__main_menu8", __main_menu8);




			__main_menu7=new CEnhancedImageButton(this);
			__main_menu7.name="__main_menu7";
			__main_menu7.Left=0;
			__main_menu7.Top=130;
			__main_menu7.Width=240;
			__main_menu7.Height=25;
			__main_menu7.Text="";
			__main_menu7.BackColor=Color.FromArgb((Int32)(-2830136));
			__main_menu7.ForeColor=Color.FromArgb((Int32)(-16777216));
			__main_menu7.imageMode="cCenterImage";
			__main_menu7.Transparent=true;
			__main_menu7.Enabled=true;
			__main_menu7.Visible=true;
			__main_menu7.AddEvents();
			__main_formlevel.Controls.Add(__main_menu7);
			__main_menu7.Font=new Font(__main_menu7.Font.Name,(float)9,__main_menu7.Font.Style);
			htControls.Add("__main_menu7", __main_menu7);




			__main_menu6=new CEnhancedImageButton(this);
			__main_menu6.name="__main_menu6";
			__main_menu6.Left=0;
			__main_menu6.Top=80;
			__main_menu6.Width=240;
			__main_menu6.Height=25;
			__main_menu6.Text="";
			__main_menu6.BackColor=Color.FromArgb((Int32)(-2830136));
			__main_menu6.ForeColor=Color.FromArgb((Int32)(-16777216));
			__main_menu6.imageMode="cCenterImage";
			__main_menu6.Transparent=true;
			__main_menu6.Enabled=true;
			__main_menu6.Visible=true;
			__main_menu6.AddEvents();
			__main_formlevel.Controls.Add(__main_menu6);
			__main_menu6.Font=new Font(__main_menu6.Font.Name,(float)9,__main_menu6.Font.Style);
			htControls.Add("__main_menu6", __main_menu6);



			__game_formgame=new CEnhancedForm(this);
			__game_formgame.name="__game_formgame";
			__game_formgame.Text="NeoPong";
			__game_formgame.BackColor=Color.FromArgb((Int32)(-2302756));
			__game_formgame.graphics.FillRectangle(new SolidBrush(__game_formgame.BackColor),0,0,__game_formgame.Width,__game_formgame.Height);
			__game_formgame.AddEvents();
			htControls.Add("__game_formgame", __game_formgame);




			__game_timer3=new CEnhancedTimer(this);
			__game_timer3.name="__game_timer3";
			__game_timer3.Enabled=false;
			__game_timer3.Interval=500;
			__game_timer3.AddEvents();
			htControls.Add("__game_timer3", __game_timer3);



			__game_timer2=new CEnhancedTimer(this);
			__game_timer2.name="__game_timer2";
			__game_timer2.Enabled=false;
			__game_timer2.Interval=500;
			__game_timer2.AddEvents();
			htControls.Add("__game_timer2", __game_timer2);



			// Adding n0 to n9 in order makes each list index equal to the digit it shows.
			__game_listscore=new ArrayList();
			__game_listscore.Add(Other.GetBitmapFromResource("b4p.n0.png"));
			__game_listscore.Add(Other.GetBitmapFromResource("b4p.n1.png"));
			__game_listscore.Add(Other.GetBitmapFromResource("b4p.n2.png"));
			__game_listscore.Add(Other.GetBitmapFromResource("b4p.n3.png"));
			__game_listscore.Add(Other.GetBitmapFromResource("b4p.n4.png"));
			__game_listscore.Add(Other.GetBitmapFromResource("b4p.n5.png"));
			__game_listscore.Add(Other.GetBitmapFromResource("b4p.n6.png"));
			__game_listscore.Add(Other.GetBitmapFromResource("b4p.n7.png"));
			__game_listscore.Add(Other.GetBitmapFromResource("b4p.n8.png"));
			__game_listscore.Add(Other.GetBitmapFromResource("b4p.n9.png"));
			htControls.Add("__game_listscore", __game_listscore);



			// This order fixes the indexes __game_start_game reads: background, the two paddles,
			// ball, win, lose, star.
			__game_listgame=new ArrayList();
			__game_listgame.Add(Other.GetBitmapFromResource("b4p.background.jpg"));
			__game_listgame.Add(Other.GetBitmapFromResource("b4p.player1.png"));
			__game_listgame.Add(Other.GetBitmapFromResource("b4p.player2.png"));
			__game_listgame.Add(Other.GetBitmapFromResource("b4p.balle.png"));
			__game_listgame.Add(Other.GetBitmapFromResource("b4p.win.png"));
			__game_listgame.Add(Other.GetBitmapFromResource("b4p.loose.png"));
			__game_listgame.Add(Other.GetBitmapFromResource("b4p.star.png"));
			htControls.Add("__game_listgame", __game_listgame);




			// The ball timer. __game_formgame_mousedown switches it on at a 40 ms interval.
			__game_timer1=new CEnhancedTimer(this);
			__game_timer1.name="__game_timer1";
			__game_timer1.Enabled=false;
			__game_timer1.Interval=500;
			__game_timer1.AddEvents();
			htControls.Add("__game_timer1", __game_timer1);
		}

    }
}
