using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;


namespace Dbasic.EnhancedControls
{
	/// <summary>
	/// A control whose events can be tied to a sub by name while the program runs.
	/// </summary>
	public interface IEnhancedControl
	{
		void AddRunTimeEvent(string eventName,string subName);
	}


	/// <summary>
	/// The runtime's shared services: the name of every runtime object, the lookup of controls by
	/// module and name, the dispatch of events to the subs in htSubs, and transparent drawing.
	/// </summary>
	public class CEnhancedObject
	{
		private b4p program;
		public Hashtable htShemotAzamim=new Hashtable();

		public CEnhancedObject(b4p program)
		{
			this.program=program;
		}


		/// <summary>
		/// Controls are kept in htControls under "__module_name" in lower case.
		/// </summary>
		public object GetControlStringOrRef(string module,string name)
		{
			return program.htControls[("__"+module+"_"+name).ToLower(b4p.cul)];
		}


		/// <summary>
		/// Ties each of the control's events to the sub named name_event, when htSubs holds one.
		/// </summary>
		internal void AddEvents(object control,string name,params string[] eventNames)
		{
			foreach(string eventName in eventNames) {
				if(program.htSubs.ContainsKey(name+"_"+eventName))
					AddRunTimeEvent(control,name,eventName,name+"_"+eventName);
			}
		}


		/// <summary>
		/// Mouse events hand the sub x and y as strings, in unscaled units.
		/// </summary>
		public void AddRunTimeEvent(object control,string name,string eventName,string subName)
		{
			switch(eventName.ToLower(b4p.cul)) {
				case "click":
					((Control)control).Click+=delegate { RunSub(subName); };
					break;
				case "tick":
					((Timer)control).Tick+=delegate { RunSub(subName); };
					break;
				case "mousedown":
					((Control)control).MouseDown+=delegate(object sender,MouseEventArgs e) {
						RunSub(subName,(e.X/b4p.fixX).ToString(b4p.cul),(e.Y/b4p.fixY).ToString(b4p.cul));
					};
					break;
				case "mousemove":
					((Control)control).MouseMove+=delegate(object sender,MouseEventArgs e) {
						RunSub(subName,(e.X/b4p.fixX).ToString(b4p.cul),(e.Y/b4p.fixY).ToString(b4p.cul));
					};
					break;
			}
		}


		private void RunSub(string subName,params object[] args)
		{
			((Delegate)program.htSubs[subName]).DynamicInvoke(args);
		}


		/// <summary>
		/// Draws the part src of the image into dest. When transparent, the image's pixels of
		/// b4p.transColor are left out.
		/// </summary>
		internal void DrawImage(Graphics graphics,Image image,Rectangle dest,Rectangle src,bool transparent)
		{
			ImageAttributes attributes=new ImageAttributes();
			if(transparent)
				attributes.SetColorKey(program.transColor,program.transColor);
			graphics.DrawImage(image,dest,src.X,src.Y,src.Width,src.Height,GraphicsUnit.Pixel,attributes);
		}
	}


	/// <summary>
	/// A form the size of the screen, painted from its background picture and, when ForeLayer is
	/// on, from a second picture over it in which b4p.transColor is transparent.
	/// </summary>
	public class CEnhancedForm : Form, IEnhancedControl
	{
		internal b4p program;
		internal Bitmap backImage;
		internal Bitmap foreImage;
		public string name;
		public Graphics graphics;

		public CEnhancedForm(b4p program)
		{
			this.program=program;
			StartPosition=FormStartPosition.Manual;
			Bounds=Screen.PrimaryScreen.Bounds;
			backImage=new Bitmap(Width,Height);
			graphics=Graphics.FromImage(backImage);
			SetStyle(ControlStyles.AllPaintingInWmPaint|ControlStyles.UserPaint|ControlStyles.OptimizedDoubleBuffer,true);
		}


		public Image MyBitmap {
			set {
				graphics.DrawImage(value,0,0,value.Width,value.Height);
				Invalidate();
			}
		}


		public bool ForeLayer {
			set {
				foreImage=null;
				if(value) {
					foreImage=new Bitmap(backImage.Width,backImage.Height);
					using(Graphics foreGraphics=Graphics.FromImage(foreImage))
						foreGraphics.Clear(program.transColor);
				}
				Invalidate();
			}
		}


		/// <summary>
		/// The first form shown is the main form: closing it ends the program.
		/// </summary>
		public void show()
		{
			CEnhancedForm previous=program.shownForm;
			if(program.mainForm==null) {
				program.mainForm=this;
				FormClosed+=delegate { program.CloseProgram(); };
			}
			program.shownForm=this;
			Show();
			BringToFront();
			if(previous!=null && previous!=this)
				previous.Hide();
		}


		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.DrawImage(backImage,e.ClipRectangle,e.ClipRectangle,GraphicsUnit.Pixel);
			if(foreImage!=null)
				program.CEnhancedObject.DrawImage(e.Graphics,foreImage,e.ClipRectangle,e.ClipRectangle,true);
			base.OnPaint(e);
		}


		public void AddEvents()
		{
			program.CEnhancedObject.AddEvents(this,name,"click","mousedown","mousemove");
		}


		public void AddRunTimeEvent(string eventName,string subName)
		{
			program.CEnhancedObject.AddRunTimeEvent(this,name,eventName,subName);
		}
	}


	/// <summary>
	/// A button that shows a picture, centred ("cCenterImage") or stretched over the button
	/// ("cStretchImage"). When Transparent, the picture's pixels of b4p.transColor are not drawn.
	/// </summary>
	public class CEnhancedImageButton : Control, IEnhancedControl
	{
		private b4p program;
		private Image image;
		public string name;
		public string imageMode="cCenterImage";
		public bool Transparent;

		public CEnhancedImageButton(b4p program)
		{
			this.program=program;
			SetStyle(ControlStyles.AllPaintingInWmPaint|ControlStyles.UserPaint,true);
		}


		public Image MyBitmap {
			set {
				image=value;
				Invalidate();
			}
		}


		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(BackColor);
			if(image!=null) {
				Rectangle dest=imageMode=="cStretchImage"?ClientRectangle:
					new Rectangle((Width-image.Width)/2,(Height-image.Height)/2,image.Width,image.Height);
				program.CEnhancedObject.DrawImage(e.Graphics,image,dest,new Rectangle(Point.Empty,image.Size),Transparent);
			}
			base.OnPaint(e);
		}


		public void AddEvents()
		{
			program.CEnhancedObject.AddEvents(this,name,"click","mousedown","mousemove");
		}


		public void AddRunTimeEvent(string eventName,string subName)
		{
			program.CEnhancedObject.AddRunTimeEvent(this,name,eventName,subName);
		}
	}


	public class CEnhancedLabel : Label
	{
		public string name;

		public CEnhancedLabel(b4p program)
		{
		}


		/// <summary>
		/// A transparent label shows the form behind it instead of its BackColor.
		/// </summary>
		public bool Transparent {
			set {
				if(value)
					BackColor=Color.Transparent;
			}
		}
	}


	public class CEnhancedCheckBox : CheckBox, IEnhancedControl
	{
		private b4p program;
		public string name;

		public CEnhancedCheckBox(b4p program)
		{
			this.program=program;
		}


		public void AddEvents()
		{
			program.CEnhancedObject.AddEvents(this,name,"click","mousedown","mousemove");
		}


		public void AddRunTimeEvent(string eventName,string subName)
		{
			program.CEnhancedObject.AddRunTimeEvent(this,name,eventName,subName);
		}
	}


	public class CEnhancedTimer : Timer, IEnhancedControl
	{
		private b4p program;
		public string name;

		public CEnhancedTimer(b4p program)
		{
			this.program=program;
		}


		public void AddEvents()
		{
			program.CEnhancedObject.AddEvents(this,name,"tick");
		}


		public void AddRunTimeEvent(string eventName,string subName)
		{
			program.CEnhancedObject.AddRunTimeEvent(this,name,eventName,subName);
		}
	}
}
