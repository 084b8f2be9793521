using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using com.bratanix;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
	/// <summary>
	/// Starts the main program as Program does, on a new database in a folder of its own, and
	/// reaches the screens' private handlers.
	/// </summary>
	static class TestApp
	{
		const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		public static Main Start()
		{
			iFunc.CloseDB();
			string dir = Path.Combine(Path.GetTempPath(), "cbx" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(dir);
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "chktable.xml"), dir + "chktable.xml");
			typeof(iFunc).GetField("m_AppPath", All).SetValue(null, dir);
			typeof(iFunc).GetField("m_DBPath", All).SetValue(null, dir);
			// As Application.Run: showing Main queues the creation of its screens, which the
			// message loop then runs.
			Main m = new Main();
			m.Show();
			Application.DoEvents();
			Call(m, "WaitForFormsCreation");
			return m;
		}

		public static object Call(object o, string method, params object[] args)
		{
			Type t = o.GetType();
			while (t.GetMethod(method, All) == null)
				t = t.BaseType;
			try
			{
				return t.GetMethod(method, All).Invoke(o, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		/// <summary>Runs a button's or a field's event handler as a click or a leave would.</summary>
		public static void Handler(object o, string method)
		{
			Call(o, method, Get<object>(o, method.Substring(0, method.LastIndexOf('_'))) ?? o, EventArgs.Empty);
		}

		public static T Get<T>(object o, string field)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(field, All);
				if (f != null) return (T)f.GetValue(o);
			}
			return default(T);
		}

		public static void Set(object o, string field, string text)
		{
			Get<Control>(o, field).Text = text;
		}

		public static void Set(object o, string field, decimal value)
		{
			Get<NumericUpDown>(o, field).Value = value;
		}

		/// <summary>Runs SQL on the program's database, the values bound to its "?" marks in order.</summary>
		public static object Scalar(string sql, params object[] values)
		{
			using (SQLiteCommand cmd = new SQLiteCommand(sql, iFunc.DB))
			{
				foreach (object v in values)
					cmd.Parameters.Add(new SQLiteParameter { Value = v });
				return cmd.ExecuteScalar();
			}
		}

		/// <summary>Enters a stored customer's code and a quantity in the invoice screen.</summary>
		public static void FillInvoice(InvoiceN inv, string code, decimal qua)
		{
			Set(inv, "icode", code);
			Handler(inv, "code_Leave");
			Set(inv, "qua", qua);
		}

		public static void AddCustomer(string code, string surname, string name = "Νίκος", string fathername = "Γεώργιος")
		{
			Scalar("INSERT INTO CUSTOMERS (CODE,SURNAME,NAME,FATHERNAME,VAT,DEH,CITY) VALUES (?,?,?,?,'012345670','123456789016','Αθήνα')",
				code, surname, name, fathername);
		}
	}

	/// <summary>
	/// Answers the modal windows the code opens, message boxes among them, from a timer of the
	/// test's own thread, so no test waits on a window. Each window is handed to Answer once,
	/// which closes it; a message box's text is kept in Messages.
	/// </summary>
	sealed class Dialogs : IDisposable
	{
		public readonly List<string> Messages = new List<string>();
		private readonly Timer timer = new Timer();
		private readonly HashSet<Form> answered = new HashSet<Form>();
		public Action<Form> Answer;
		private readonly DialogResult messageAnswer;

		public Dialogs(DialogResult messageAnswer = DialogResult.OK, Action<Form> answer = null)
		{
			this.messageAnswer = messageAnswer;
			Answer = answer;
			timer.Interval = 50;
			timer.Tick += Tick;
			timer.Start();
		}

		private void Tick(object sender, EventArgs e)
		{
			foreach (Form f in new List<Form>(ListForms()))
			{
				if (!f.Visible || !f.Modal || !answered.Add(f)) continue;
				f.VisibleChanged += Hidden;
				if (f.GetType().Name == "MessageBoxForm")
				{
					Messages.Add(TestApp.Get<string>(f, "msgbox_text"));
					f.DialogResult = messageAnswer;
				}
				else if (Answer != null)
					// Posted, not called: a timer does not tick again while its handler runs, and
					// the answer may open windows of its own.
					f.BeginInvoke(Answer, f);
				else
					f.DialogResult = DialogResult.Cancel;
			}
		}

		/// <summary>A window shown again, such as a menu screen, is answered again.</summary>
		private void Hidden(object sender, EventArgs e)
		{
			Form f = (Form)sender;
			if (f.Visible) return;
			answered.Remove(f);
			f.VisibleChanged -= Hidden;
		}

		private static IEnumerable<Form> ListForms()
		{
			foreach (Form f in Application.OpenForms) yield return f;
		}

		public void Dispose()
		{
			timer.Dispose();
		}
	}
}
