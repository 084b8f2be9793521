using System;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace com.bratanix
{
	/// <summary>
	/// Uploads the invoices not yet sent (ANSWERID NULL or 0) to the online service, in batches of
	/// iFunc.msFillData, and stores the ANSWERID the service gives each one. The service's address
	/// is the IfServiceUrl setting of the program's config file; the account is TANK's IFUSER and
	/// IFPWD, sent as Basic credentials, with demo=1 in the query while IFDEMO is set.
	/// </summary>
	public class Menu4 : MenuForm
	{
		private string user, pwd, vat;
		private int branch;
		private bool demo;

		private Label status;

		public Menu4()
			: base("Ήφαιστος - Αποστολή Παραστατικών", "Κλείσιμο")
		{
			InitializeComponent();
		}

		private void LoadTankFields(IDataReader dr)
		{
			user = Convert.ToString(dr["IFUSER"]);
			pwd = Convert.ToString(dr["IFPWD"]);
			vat = Convert.ToString(dr["VAT"]);
			branch = (int)iFunc.SafeReadDecimal(dr, "BRANCH");
			demo = iFunc.SafeReadDecimal(dr, "IFDEMO") != 0;
		}

		private void UploadBtn_Click(object sender, EventArgs e)
		{
			iFunc.GetTank(LoadTankFields);
			DataSet ds = new DataSet();
			new SQLiteDataAdapter(iFunc.Sql.SelectInvoices).Fill(ds);
			DataView dv = ds.Tables[0].DefaultView;
			dv.RowFilter = "ANSWERID IS NULL OR ANSWERID=0";

			int sent = 0;
			try
			{
				// Each answer marks its invoices in the table too, so they leave the view and the
				// next batch starts after them.
				while (dv.Count > 0)
				{
					MemoryStream ms = iFunc.msFillData(ds, user, vat, branch);
					if (ms == null) break;
					int stored = StoreAnswers(Send(ms.ToArray()), ds.Tables[0]);
					if (stored == 0) break;
					sent += stored;
				}
			}
			catch (WebException ex)
			{
				string answer = ex.Message;
				if (ex.Response != null)
					using (StreamReader r = new StreamReader(ex.Response.GetResponseStream()))
						answer = r.ReadToEnd();
				MessageBox.Show(answer, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			status.Text = string.Format("Στάλθηκαν {0} παραστατικά.", sent);
		}

		private XmlDocument Send(byte[] data)
		{
			string url = ConfigurationManager.AppSettings["IfServiceUrl"] + (demo ? "?demo=1" : string.Empty);
			HttpWebRequest rq = (HttpWebRequest)WebRequest.Create(url);
			rq.Method = "POST";
			rq.ContentType = "text/xml";
			rq.Headers[HttpRequestHeader.Authorization] =
				"Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + pwd));
			using (Stream s = rq.GetRequestStream())
				s.Write(data, 0, data.Length);
			XmlDocument answer = new XmlDocument();
			using (WebResponse resp = rq.GetResponse())
				answer.Load(resp.GetResponseStream());
			return answer;
		}

		/// <summary>
		/// Stores every ANSWERID of one answer in one transaction and returns how many there were.
		/// </summary>
		private int StoreAnswers(XmlDocument answer, DataTable invoices)
		{
			XmlNodeList nodes = answer.GetElementsByTagName("parast_d");
			SQLiteCommand cmd = iFunc.Sql.UpdateInvoiceFromIfestos;
			SQLiteTransaction trn = iFunc.DB.BeginTransaction();
			try
			{
				cmd.Transaction = trn;
				foreach (XmlElement n in nodes)
				{
					int refid = Convert.ToInt32(n.GetAttribute("REF_ID"));
					int answerid = Convert.ToInt32(n.GetAttribute("ANSWERID"));
					cmd.Parameters["ANSWERID"].Value = answerid;
					cmd.Parameters["REFID"].Value = refid;
					cmd.ExecuteNonQuery();
					foreach (DataRow r in invoices.Select("REFID=" + refid))
						r["ANSWERID"] = answerid;
				}
				trn.Commit();
			}
			catch
			{
				trn.Rollback();
				throw;
			}
			return nodes.Count;
		}

		private void InitializeComponent()
		{
			this.status = new Label();
			this.SuspendLayout();
			// 
			// status
			// 
			this.status.BackColor = Color.Transparent;
			this.status.Location = new Point(94, 120);
			this.status.Name = "status";
			this.status.Size = new Size(818, 60);
			this.status.Text = "Αποστολή των παραστατικών που δεν έχουν σταλεί.";
			// 
			// Menu4
			// 
			this.AddButton("Αποστολή", new EventHandler(this.UploadBtn_Click));
			this.AddBody(this.status);
			this.Name = "Menu4";
			this.ResumeLayout(false);
		}
	}
}
