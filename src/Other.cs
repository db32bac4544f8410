using System.Collections;
using System.Drawing;
using System.Media;
using System.Reflection;


namespace Dbasic
{
	/// <summary>
	/// The runtime's helpers for sounds and for the pictures embedded in the program.
	/// </summary>
	public class Other
	{
		private SoundPlayer player;

		public Other(b4p program)
		{
		}


		/// <summary>
		/// Plays a wav file without waiting for it. The sound still playing is stopped first, so a
		/// short silent file cuts it off.
		/// </summary>
		public void Sound(string file)
		{
			if(player!=null)
				player.Stop();
			player=new SoundPlayer(file);
			player.Play();
		}


		/// <summary>
		/// The picture embedded in the program under the given resource name. The stream stays
		/// open for as long as the picture is used.
		/// </summary>
		public Image GetBitmapFromResource(string name)
		{
			return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream(name));
		}


		/// <summary>
		/// The picture that a list item holds.
		/// </summary>
		public Image GetBitmapFromString(object item)
		{
			return (Image)item;
		}
	}


	/// <summary>
	/// Every control and runtime object of the program, by its "__module_name" key.
	/// </summary>
	public class CHtControls : Hashtable
	{
	}


	/// <summary>
	/// A file or stream that the program opened; CloseProgram closes those still open.
	/// </summary>
	public interface IStream
	{
		void Close();
	}


	public class CCompareNumbers
	{
	}
}
