/*
 * Drives the game screen through the program's own subs and controls. Each test reaches the game
 * from the menu with Play. It then sets the ball's place and speed, calls game subs by name
 * through htSubs, and checks rectangles, variables, score pictures, sounds and pixels of the
 * form's fore layer. Variables are read and written by reflection as strings, so speeds and scores
 * compare as text. A Y speed is subtracted from Y, so a negative one moves the ball down toward
 * the player's paddle. Timer subs are called directly, so they run whether or not their timer is
 * enabled.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using Xunit;


namespace Dbasic.Tests
{
	public class GameTests
	{
		/// <summary>
		/// Reaches the game through the menu's own buttons.
		/// </summary>
		static void Play(b4p program,string level)
		{
			// menu1 shows the level form that holds menu6 to menu8, so it must be clicked before a
			// level button can start the game.
			Program.Click(program,"__main_menu1");
			Program.Click(program,level);
		}

		static ImageLib.Rectangle Rect(b4p program,string name)
		{
			// The game's rectangles are ImageLib.Rectangle objects, whose X and Y setters write
			// into the System.Drawing value they hold.
			return (ImageLib.Rectangle)program.htControls[name];
		}

		static string[] Speed(b4p program)
		{
			// A two-element string array, X first and Y second; the array itself is returned, so
			// writing its elements changes the speed the game reads.
			return (string[])Program.Get(program,"var__game_b_speed");
		}

		static Color Picture(b4p program,string list,int index)
		{
			// The colour of a picture's top-left pixel, compared with a pixel inside the place
			// where the game drew that picture.
			return ((Bitmap)((ArrayList)program.htControls[list])[index]).GetPixel(0,0);
		}

		static Color Fore(b4p program,int x,int y)
		{
			// Reads the game form's foreImage by reflection: the layer the paddles, ball, star,
			// score digits and banners are checked on.
			return ((Bitmap)Program.Get(program.htControls["__game_formgame"],"foreImage")).GetPixel(x,y);
		}

		static object Digit(b4p program,string name)
		{
			// Compared by reference with listscore's entries, so a digit must show the very
			// picture object from that list.
			return ((ImageLib.Bitmap)program.htControls[name]).Value;
		}

		static object ListScore(b4p program,int digit)
		{
			// listscore holds one picture per digit, indexed by the digit's value.
			return ((ArrayList)program.htControls["__game_listscore"])[digit];
		}

		/// <summary>
		/// Puts the ball at x, y with the given speed and runs one tick of the game timer.
		/// </summary>
		static void Tick(b4p program,int x,int y,string speedX,string speedY)
		{
			Rect(program,"__game_balldest").X=x;
			Rect(program,"__game_balldest").Y=y;
			Speed(program)[0]=speedX;
			Speed(program)[1]=speedY;
			// The sub runs at once instead of waiting for timer1, even when timer1 is off.
			Program.Sub(program,"__game_timer1_tick");
		}

		/// <summary>
		/// Each level must open the game full screen with both scores at 0, the paddles and ball at
		/// their serving places, and those places painted on the fore layer.
		/// </summary>
		[Theory]
		[InlineData("__main_menu6","2","7")]
		[InlineData("__main_menu7","5","10")]
		[InlineData("__main_menu8","10","15")]
		public void ALevelButtonOpensTheGameWithItsSpeeds(string level,string paddleSpeed,string ballSpeed)
		{
			Program.Run(program => {
				Play(program,level);
				CEnhancedForm game=(CEnhancedForm)program.htControls["__game_formgame"];
				Assert.Same(game,program.shownForm);
				Assert.Equal(Screen.PrimaryScreen.Bounds,game.Bounds);
				// The level button has slid off to the left, to -240.
				Assert.Equal(-240,((Control)program.htControls[level]).Left);
				Assert.Equal(paddleSpeed,Program.Get(program,"var__game_p2_speed"));
				Assert.Equal(ballSpeed,Speed(program)[1]);
				Assert.Equal("0",Program.Get(program,"var__game_g_score1"));
				Assert.Equal("0",Program.Get(program,"var__game_g_score2"));
				// bmp1a is the player's tens digit and bmp2b the computer's units digit; both
				// start at the picture for 0.
				Assert.Same(ListScore(program,0),Digit(program,"__game_bmp1a"));
				Assert.Same(ListScore(program,0),Digit(program,"__game_bmp2b"));

				// Both paddles are 40 by 20 at X 100, player1 at the bottom (Y 238) and player2 at
				// the top (Y 10). The 10 by 10 ball sits at 115,223, centred on player1 (centre
				// 120) and 15 above it.
				Assert.Equal(new Rectangle(100,238,40,20),Rect(program,"__game_player1dest").Value);
				Assert.Equal(new Rectangle(100,10,40,20),Rect(program,"__game_player2dest").Value);
				Assert.Equal(new Rectangle(115,223,10,10),Rect(program,"__game_balldest").Value);
				// Each sampled point lies inside one drawn shape: 105,240 in player1, 105,12 in
				// player2, 118,226 in the ball, 100,150 in a score digit. The point 5,100 lies in
				// none, so it keeps transColor.
				Assert.Equal(Picture(program,"__game_listgame",1),Fore(program,105,240));
				Assert.Equal(Picture(program,"__game_listgame",2),Fore(program,105,12));
				Assert.Equal(Picture(program,"__game_listgame",3),Fore(program,118,226));
				Assert.Equal(Picture(program,"__game_listscore",0),Fore(program,100,150));
				Assert.Equal(program.transColor.ToArgb(),Fore(program,5,100).ToArgb());

				// The form shows the fore layer over the background, where transColor is transparent.
				Bitmap screen=new Bitmap(game.Width,game.Height);
				game.DrawToBitmap(screen,new Rectangle(Point.Empty,screen.Size));
				Assert.Equal(Picture(program,"__game_listgame",1),screen.GetPixel(105,240));
				Assert.Equal(Picture(program,"__game_listgame",0),screen.GetPixel(5,100));
			});
		}

		[Fact]
		public void ATapStartsPlayADragMovesThePaddleAndAPaddleReturnsTheBall()
		{
			Program.Run(program => {
				Play(program,"__main_menu6");
				// The tap at 110,245 lands on player1 (X 100 to 140, Y 238 to 258), 10 pixels
				// right of its left edge, and starts the rally.
				Program.Sub(program,"__game_formgame_mousedown","110","245");
				Timer timer1=(Timer)program.htControls["__game_timer1"];
				Timer timer3=(Timer)program.htControls["__game_timer3"];
				// timer1 moves the ball every 40 ms; timer3, whose tick shows the star, gets an
				// interval from 10 to 20 seconds.
				Assert.True(timer1.Enabled);
				Assert.Equal(40,timer1.Interval);
				Assert.True(timer3.Enabled);
				Assert.InRange(timer3.Interval,10000,20000);

				// The grab offset of 10 is kept; a move past 8 .. width-48 is ignored.
				Program.Sub(program,"__game_formgame_mousemove","60","245");
				Assert.Equal(50,Rect(program,"__game_player1dest").X);
				// 17 would put the paddle at 7 and 203 at 193, so both are ignored. 202 gives 192,
				// the rightmost X allowed.
				Program.Sub(program,"__game_formgame_mousemove","17","245");
				Assert.Equal(50,Rect(program,"__game_player1dest").X);
				Program.Sub(program,"__game_formgame_mousemove","203","245");
				Assert.Equal(50,Rect(program,"__game_player1dest").X);
				Program.Sub(program,"__game_formgame_mousemove","202","245");
				Assert.Equal(192,Rect(program,"__game_player1dest").X);
				// The paddle is drawn at 192, and its old place at 50 is cleared back to
				// transColor.
				Assert.Equal(Picture(program,"__game_listgame",1),Fore(program,195,240));
				Assert.Equal(program.transColor.ToArgb(),Fore(program,55,240).ToArgb());

				// The ball moves down onto the paddle and goes back up, its angle from where it hit.
				Tick(program,200,222,"0","-7");
				Assert.Equal(229,Rect(program,"__game_balldest").Y);
				Assert.Equal("7",Speed(program)[1]);
				Assert.Equal("-3.3",Speed(program)[0]);
				Assert.EndsWith("/2.wav",Program.Sound(program));
				// The computer paddle follows the ball at its speed.
				Assert.Equal(102,Rect(program,"__game_player2dest").X);
			});
		}

		[Fact]
		public void APointResetsTheRallyAndTheWinnerServes()
		{
			Program.Run(program => {
				Play(program,"__main_menu6");
				Program.Sub(program,"__game_formgame_mousedown","120","245");
				// The ball at Y -5, moving up at speed 7, passes the top, so the player scores.
				Tick(program,20,-5,"0","7");
				Assert.Equal("1",Program.Get(program,"var__game_g_score1"));
				Assert.False(((Timer)program.htControls["__game_timer1"]).Enabled);
				Assert.Equal("false",Program.Get(program,"var__game_g_onplay"));
				// bmp1b, the player's units digit, now shows 1.
				Assert.Same(ListScore(program,1),Digit(program,"__game_bmp1b"));
				Assert.EndsWith("/silence.wav",Program.Sound(program));
				// The player won the point, so the ball is served again from above player1, moving
				// up.
				Assert.Equal(new Rectangle(115,223,10,10),Rect(program,"__game_balldest").Value);
				Assert.Equal("7",Speed(program)[1]);

				// The ball at 260, moving down, passes the bottom and gives the computer its
				// point. The computer then serves from 45, below its paddle, moving down.
				Tick(program,20,260,"0","-7");
				Assert.Equal("1",Program.Get(program,"var__game_g_score2"));
				Assert.Same(ListScore(program,1),Digit(program,"__game_bmp2b"));
				Assert.Equal(new Rectangle(115,45,10,10),Rect(program,"__game_balldest").Value);
				Assert.Equal("-7",Speed(program)[1]);
			});
		}

		[Fact]
		public void ATapOnTheStarSpeedsTheBallUntilAPaddleReturnsIt()
		{
			Program.Run(program => {
				Play(program,"__main_menu6");
				// The same object the game moves, so its X and Y can be read after each tick.
				ImageLib.Rectangle stardest=Rect(program,"__game_stardest");
				// Each first tick picks one of the four places at random; a hundred picks reach all four.
				HashSet<Point> places=new HashSet<Point>();
				// If the four places are equally likely, each is missed in 100 picks with chance
				// (3/4)^100, about 3 in ten trillion.
				for(int pick=0;pick<100;pick++) {
					Program.Set(program,"var__game_g_tick3","0");
					Program.Sub(program,"__game_timer3_tick");
					places.Add(new Point(stardest.X,stardest.Y));
				}
				Assert.Equal(new[] {new Point(80,89),new Point(160,89),new Point(80,178),new Point(160,178)},places.OrderBy(place=>place.Y).ThenBy(place=>place.X));
				// s_pos keeps the star's place as strings that match stardest.
				string[] star=(string[])Program.Get(program,"var__game_s_pos");
				Assert.Equal(new[] {stardest.X.ToString(),stardest.Y.ToString()},star);
				Assert.Equal(Picture(program,"__game_listgame",6),Fore(program,stardest.X+7,stardest.Y+7));

				Point hit=new Point(stardest.X,stardest.Y);
				// A tap 7 pixels inside the 15 by 15 star hits it. The star is then parked off
				// screen at -20,-20, s_touch is set and smash.wav plays.
				Program.Sub(program,"__game_formgame_mousedown",(hit.X+7).ToString(),(hit.Y+7).ToString());
				Assert.Equal(new Rectangle(-20,-20,15,15),stardest.Value);
				Assert.Equal("true",Program.Get(program,"var__game_s_touch"));
				Assert.EndsWith("/smash.wav",Program.Sound(program));

				// While s_touch holds, the ball at 150 moves up to 133: 17 pixels, not the 7 its
				// speed alone moved it before.
				Tick(program,20,150,"0","7");
				Assert.Equal(133,Rect(program,"__game_balldest").Y);
				// At Y 35, moving up, the ball at X 110 meets player2 and is sent back down, which
				// clears s_touch.
				Tick(program,110,35,"0","7");
				Assert.Equal("-7",Speed(program)[1]);
				Assert.Equal("false",Program.Get(program,"var__game_s_touch"));

				// Neither the star once hit nor one that a new rally parked is found where it stood.
				Program.Sub(program,"__game_formgame_mousedown",(hit.X+7).ToString(),(hit.Y+7).ToString());
				Assert.Equal("false",Program.Get(program,"var__game_s_touch"));
				Program.Sub(program,"__game_init_game");
				Program.Sub(program,"__game_timer3_tick");
				Point shown=new Point(stardest.X,stardest.Y);
				Program.Sub(program,"__game_init_game");
				Program.Sub(program,"__game_formgame_mousedown",(shown.X+7).ToString(),(shown.Y+7).ToString());
				Assert.Equal("false",Program.Get(program,"var__game_s_touch"));
			});
		}

		[Fact]
		public void TheTwentyFirstPointEndsTheMatchAndATapReturnsToTheMenu()
		{
			Program.Run(program => {
				Play(program,"__main_menu6");
				// With 20 points already, the player's next point is the 21st.
				Program.Set(program,"var__game_g_score1","20");
				Tick(program,20,-5,"0","7");
				// timer1 and timer3 stop, and timer2 runs the end animation every 40 ms, with the
				// ball parked above the screen at -50.
				Timer timer2=(Timer)program.htControls["__game_timer2"];
				Assert.False(((Timer)program.htControls["__game_timer1"]).Enabled);
				Assert.False(((Timer)program.htControls["__game_timer3"]).Enabled);
				Assert.True(timer2.Enabled);
				Assert.Equal(40,timer2.Interval);
				Assert.Equal(-50,Rect(program,"__game_balldest").Y);

				// 36 ticks finish the animation and timer2 stops itself. By then both paddles have
				// slid 435 pixels off screen, the win banner has come in to X 105, and the lose
				// banner stays at -25.
				for(int tick=0;tick<36;tick++)
					Program.Sub(program,"__game_timer2_tick");
				Assert.False(timer2.Enabled);
				Assert.Equal(238+435,Rect(program,"__game_player1dest").Y);
				Assert.Equal(10-435,Rect(program,"__game_player2dest").Y);
				Assert.Equal(105,Rect(program,"__game_windest").X);
				Assert.Equal(-25,Rect(program,"__game_loosedest").X);
				Assert.Equal(Picture(program,"__game_listgame",4),Fore(program,110,100));
				Assert.EndsWith("/tata.wav",Program.Sound(program));

				// After the match, a tap on the game form returns to the menu, whose buttons are
				// back at Left 0.
				Program.Sub(program,"__game_formgame_mousedown","120","100");
				Assert.Same(program.mainForm,program.shownForm);
				Assert.Equal(0,((Control)program.htControls["__main_menu1"]).Left);
				Assert.Equal(0,((Control)program.htControls["__main_menu4"]).Left);
			});
		}

		[Fact]
		public void WhereTheBallHitsAPaddleSetsItsAngle()
		{
			Program.Run(program => {
				Play(program,"__main_menu6");
				// Ball X 95, 115 and 135 put the ball's centre over the paddle's left end, middle
				// and right end (100, 120, 140). These give -10, 0 and 10. At 136 the ball misses
				// and the sub returns an empty string. Player2 at 50, hit at 45, also gives -10.
				Rect(program,"__game_player1dest").X=100;
				Rect(program,"__game_player2dest").X=50;
				string[] angles=new string[5];
				int[] ballX={95,115,135,136};
				for(int i=0;i<4;i++) {
					Rect(program,"__game_balldest").X=ballX[i];
					angles[i]=Program.Sub(program,"__game_player1_touch");
				}
				Rect(program,"__game_balldest").X=45;
				angles[4]=Program.Sub(program,"__game_player2_touch");
				Assert.Equal(new[] {"-10","0","10","","-10"},angles);
			});
		}

		[Fact]
		public void TheBallTurnsAtASideWallOnlyWhileMovingIntoIt()
		{
			Program.Run(program => {
				Play(program,"__main_menu6");
				// Moving right at 230, the ball turns and moves back 5 to 225; moving left from
				// there, it keeps its speed. The left wall at 8 works the same way: -5 turns to 5
				// and X goes to 13.
				Tick(program,230,150,"5","0");
				Assert.Equal("-5",Speed(program)[0]);
				Assert.Equal(225,Rect(program,"__game_balldest").X);
				Tick(program,230,150,"-5","0");
				Assert.Equal("-5",Speed(program)[0]);
				Tick(program,8,150,"-5","0");
				Assert.Equal("5",Speed(program)[0]);
				Assert.Equal(13,Rect(program,"__game_balldest").X);
				Tick(program,8,150,"5","0");
				Assert.Equal("5",Speed(program)[0]);
			});
		}

		[Fact]
		public void TheComputerPaddleStopsAtTheMargins()
		{
			Program.Run(program => {
				Play(program,"__main_menu6");
				// With the ball to its right at 192, the paddle stays put. From 9, with the ball's
				// centre (25) left of the paddle's (29), a move of 2 is cut to 8, the player's own
				// margin.
				Rect(program,"__game_player2dest").X=192;
				Tick(program,226,150,"0","0");
				Assert.Equal(192,Rect(program,"__game_player2dest").X);
				Rect(program,"__game_player2dest").X=9;
				Tick(program,20,150,"0","0");
				Assert.Equal(8,Rect(program,"__game_player2dest").X);
			});
		}

		[Fact]
		public void TheScoresShowTensAndUnitsOnBothSidesOfTheRoundingBranch()
		{
			Program.Run(program => {
				Play(program,"__main_menu6");
				// Scores 16 and 15 give score/10 of 1.6 and 1.5, and both must show 1 for tens.
				// Scores 9 and 6 give 0.9 and 0.6, and both must show 0.
				Program.Set(program,"var__game_g_score1","16");
				Program.Set(program,"var__game_g_score2","15");
				Program.Sub(program,"__game_init_score");
				Assert.Same(ListScore(program,1),Digit(program,"__game_bmp1a"));
				Assert.Same(ListScore(program,6),Digit(program,"__game_bmp1b"));
				Assert.Same(ListScore(program,1),Digit(program,"__game_bmp2a"));
				Assert.Same(ListScore(program,5),Digit(program,"__game_bmp2b"));
				Program.Set(program,"var__game_g_score1","9");
				Program.Set(program,"var__game_g_score2","6");
				Program.Sub(program,"__game_init_score");
				Assert.Same(ListScore(program,0),Digit(program,"__game_bmp1a"));
				Assert.Same(ListScore(program,0),Digit(program,"__game_bmp2a"));
				Assert.Same(ListScore(program,6),Digit(program,"__game_bmp2b"));
			});
		}

		[Fact]
		public void TheComputerWinsAtExactlyTwentyOneAndTheLoseBannerSlidesIn()
		{
			Program.Run(program => {
				Play(program,"__main_menu6");
				Timer timer2=(Timer)program.htControls["__game_timer2"];
				// 19 plus a point is 20, and timer2 stays off; only the 21st point starts the end
				// animation.
				Program.Set(program,"var__game_g_score2","19");
				Tick(program,20,260,"0","-7");
				Assert.Equal("20",Program.Get(program,"var__game_g_score2"));
				Assert.False(timer2.Enabled);
				Tick(program,20,260,"0","-7");
				Assert.Equal("21",Program.Get(program,"var__game_g_score2"));
				Assert.True(timer2.Enabled);
				for(int tick=0;tick<36;tick++)
					Program.Sub(program,"__game_timer2_tick");
				// Now the lose banner slides in to 105 and the win banner stays at -25, with
				// listgame 5 drawn where the player's win showed listgame 4.
				Assert.Equal(105,Rect(program,"__game_loosedest").X);
				Assert.Equal(-25,Rect(program,"__game_windest").X);
				Assert.Equal(Picture(program,"__game_listgame",5),Fore(program,110,100));
			});
		}
	}
}
