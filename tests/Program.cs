using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using Xunit;


namespace Dbasic.Tests
{
	/// <summary>
	/// Starts the program as Main does, and runs a test's steps inside its message loop from a
	/// timer queued before it. The main form is closed after the steps, which ends the program.
	/// </summary>
	static class Program
	{
		const BindingFlags Fields=BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Instance;

		public static void Run(Action<b4p> steps)
		{
			Exception failure=null;
			bool ran=false;
			Timer timer=new Timer();
			timer.Interval=50;
			timer.Tick+=delegate {
				timer.Stop();
				CEnhancedForm form=Application.OpenForms.OfType<CEnhancedForm>().First();
				b4p program=(b4p)Get(form,"program");
				try {
					steps(program);
					ran=true;
				}
				catch(Exception ex) {
					failure=ex;
				}
				if(!program.mainForm.IsDisposed)
					program.mainForm.Close();
			};
			timer.Start();
			new b4p(new string[0]);
			timer.Dispose();
			if(failure!=null)
				ExceptionDispatchInfo.Capture(failure).Throw();
			Assert.True(ran,"the program did not reach its message loop");
		}

		/// <summary>
		/// Answers the next modal dialog from inside its own message loop, after calling whileOpen.
		/// </summary>
		public static void Answer(DialogResult result,Action whileOpen)
		{
			Timer timer=new Timer();
			timer.Interval=50;
			timer.Tick+=delegate {
				Form dialog=Application.OpenForms.Cast<Form>().FirstOrDefault(form=>form.Modal);
				if(dialog==null)
					return;
				timer.Dispose();
				whileOpen();
				dialog.DialogResult=result;
			};
			timer.Start();
		}

		public static object Get(object owner,string field)
		{
			return owner.GetType().GetField(field,Fields).GetValue(owner);
		}

		public static void Set(object owner,string field,object value)
		{
			owner.GetType().GetField(field,Fields).SetValue(owner,value);
		}

		/// <summary>
		/// Calls a sub by name through htSubs, as the runtime's events do.
		/// </summary>
		public static string Sub(b4p program,string name,params object[] args)
		{
			return (string)((Delegate)program.htSubs[name]).DynamicInvoke(args);
		}

		/// <summary>
		/// The file that the last Other.Sound call plays, with forward slashes.
		/// </summary>
		public static string Sound(b4p program)
		{
			return ((System.Media.SoundPlayer)Get(Get(program,"Other"),"player")).SoundLocation.Replace('\\','/');
		}

		/// <summary>
		/// Raises the control's own Click event, as a tap on it does.
		/// </summary>
		public static void Click(b4p program,string name)
		{
			typeof(Control).GetMethod("OnClick",BindingFlags.NonPublic|BindingFlags.Instance)
				.Invoke(program.htControls[name],new object[] {EventArgs.Empty});
		}
	}
}
