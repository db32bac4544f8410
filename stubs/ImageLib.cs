// Stand-in for ImageLib, an outside drawing library that cannot be had here. It holds only the
// members that b4p.cs calls: brushes, pictures and rectangles that hand on their System.Drawing
// value, and a drawer that paints into a form's fore layer or its background and repaints that
// part of the form.
using System.Drawing;
using System.Windows.Forms;
using Dbasic.EnhancedControls;


namespace ImageLib
{
	public class Brush
	{
		public System.Drawing.Brush Value;

		public Brush(Color color)
		{
			Value=new SolidBrush(color);
		}
	}


	public class Bitmap
	{
		public Image Value;

		public Bitmap(Image image)
		{
			Value=image;
		}
	}


	public class Rectangle
	{
		public System.Drawing.Rectangle Value;

		public Rectangle(int x,int y,int width,int height)
		{
			Value=new System.Drawing.Rectangle(x,y,width,height);
		}

		public int X {
			get { return Value.X; }
			set { Value.X=value; }
		}

		public int Y {
			get { return Value.Y; }
			set { Value.Y=value; }
		}
	}


	public class Drawer
	{
		private CEnhancedForm form;
		private Graphics graphics;

		public Drawer(Form form,bool foreLayer)
		{
			this.form=(CEnhancedForm)form;
			graphics=foreLayer?Graphics.FromImage(this.form.foreImage):this.form.graphics;
		}

		public void FillRectangle(System.Drawing.Brush brush,System.Drawing.Rectangle rect)
		{
			graphics.FillRectangle(brush,rect);
		}

		/// <summary>
		/// When transparent, the picture's pixels of b4p.transColor are left out.
		/// </summary>
		public void DrawImage1(Image image,System.Drawing.Rectangle src,System.Drawing.Rectangle dest,bool transparent)
		{
			form.program.CEnhancedObject.DrawImage(graphics,image,dest,src,transparent);
		}

		public void Refresh(int x,int y,int width,int height)
		{
			form.Invalidate(new System.Drawing.Rectangle(x,y,width,height));
			form.Update();
		}
	}
}
