using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Security;
using Microsoft.SharePoint.WebControls;

namespace EvbeZa.Layouts.BelmeMex
{
	public class DocusignConnector : LayoutsPageBase
	{
		protected Label txtErr;
		protected System.Web.UI.UserControl ifsNew;

		protected InputFormCheckBox DoDocusign;
		protected Button btnSubmit;

		protected void Page_Load(object sender, EventArgs e)
		{
			var lst = Microsoft.SharePoint.SPContext.Current.Web.Lists[new Guid(Request.QueryString["listid"])];
			SPFolder root = lst.RootFolder;
			if (!Page.IsPostBack)
			{
				if (root.Properties["DocSign_Enabled"] != null && root.Properties["DocSign_Enabled"].ToString() == "1")
				{
					DoDocusign.Checked = true;
				}
			}
		}

		protected void btnSave_Click(object sender, EventArgs e)
		{
			var lst = Microsoft.SharePoint.SPContext.Current.Web.Lists[new Guid(Request.QueryString["listid"])];
			SPFolder root = lst.RootFolder;

			if (DoDocusign.Checked)
			{
				if (root.Properties["DocSign_Enabled"] != null && root.Properties["DocSign_Enabled"].ToString() == "1")
				{
					//Nothing to do. User has checked box when box is already checked.
					return;
				}

				//Add button in menu
				SPUserCustomAction Custom1 = lst.UserCustomActions.Add();
				Custom1.Title = "DocuSign";
				Custom1.Description = "DocuSign";
				Custom1.Location = "CommandUI.Ribbon";
				Custom1.Sequence = 0;
				Custom1.CommandUIExtension = global::BelmeMex.Resource1.RibbonBar;
				Custom1.Update();

				//Add buttons to list items
				SPUserCustomAction Custom = lst.UserCustomActions.Add();
				Custom.Title = "Go to DocuSign";
				Custom.ImageUrl = "~sitecollection/_layouts/15/images/EvbeZa/docusign.png";
				Custom.Location = "EditControlBlock";
				Custom.Sequence = 10001;

				Custom.Url = "~sitecollection/_layouts/15/BelmeMex/DocuSignSend.aspx?userRequest=GoToDocuSign&ItemId={ItemId}&ListId={ListId}&ItemURL={ItemUrl}&onFinishURL={Source}";
				Custom.Update();

				SPUserCustomAction Custom2 = lst.UserCustomActions.Add();
				Custom2.Title = "Get signatures with DocuSign";
				Custom2.ImageUrl = "~sitecollection/_layouts/15/images/EvbeZa/docusign.png";
				Custom2.Location = "EditControlBlock";
				Custom2.Sequence = 10002;
				Custom2.Url = "~sitecollection/_layouts/15/BelmeMex/DocuSignSend.aspx?userRequest=SendWithDocuSign&ItemId={ItemId}&ListId={ListId}&ItemURL={ItemUrl}&onFinishURL={Source}";
				Custom2.Update();

                SPUserCustomAction Custom3 = lst.UserCustomActions.Add();
				Custom3.Title = "Sign with DocuSign";
				Custom3.ImageUrl = "~sitecollection/_layouts/15/images/EvbeZa/DSIcon16x16.gif";
				Custom3.Location = "EditControlBlock";
				Custom3.Sequence = 10003;
				Custom3.Url = "~sitecollection/_layouts/15/BelmeMex/DocuSignSend.aspx?userRequest=SignWithDocuSign&ItemId={ItemId}&ListId={ListId}&ItemURL={ItemUrl}&onFinishURL={Source}";
				Custom3.Update();
                

				//set flag that it's on
				root.Properties["DocSign_Enabled"] = "1";
				root.Update();
			}
			else
			{
				//remove buttons
                System.Collections.Generic.List<Guid> remove = new System.Collections.Generic.List<Guid>();
			    foreach (var ca in lst.UserCustomActions)
			    {
                    if (ca.Sequence >= 10001 && ca.Sequence <= 10003)
                    {
                        remove.Add(ca.Id);
                    }
                    else
			        {
			            if (ca.Title == "DocuSign")
			            {
                            remove.Add(ca.Id);
			            }
			            else if (ca.Title == "Send With DocuSign")
			            {
                            remove.Add(ca.Id);
			            }
			            else if (ca.Title == "Sign With DocuSign")
			            {
                            remove.Add(ca.Id);
			            }
			        }
			    }
			    foreach (var r in remove)
			    {
			        lst.UserCustomActions[r].Delete();
			    }

				//set flag that it's off
				root.Properties["DocSign_Enabled"] = "0";
				root.Update();
			}

			Response.Redirect(lst.DefaultViewUrl, false);
			Context.ApplicationInstance.CompleteRequest();
		}
	}
}

namespace BelmeMex
{
	#region diagnostics and clients
	public class DocuSignLoggingService : SPDiagnosticsServiceBase
	{
		private static DocuSignLoggingService current;

		#region names
		public const string DocuSignInfo = "DocuSign Info";
		public const string DocuSignError = "DocuSign Error";
		public const string ProductName = "DocuSign";
		#endregion

		#region ctors

		/// <summary>
		/// Initializes a new instance of the <see cref="BelmeMex.DocuSignLoggingService"/> class.
		/// </summary>
		public DocuSignLoggingService()
			: base("DocuSign Logging Service", SPFarm.Local)
		{
		}
		#endregion

		#region properties

		public static DocuSignLoggingService Current
		{
			get
			{
				if (current == null)
				{
					current = new DocuSignLoggingService();
				}
				return current;
			}
		}

		internal static DocuSignLoggingService Local
		{
			get
			{
				return GetLocal<DocuSignLoggingService>();
			}
		}
		#endregion

		public static void LogInfo(string message)
		{
			SPDiagnosticsArea area = Current.Areas[ProductName];
			if (area != null)
			{
				SPDiagnosticsCategory category = area.Categories[DocuSignInfo];
				if (category != null)
				{
					Current.WriteTrace(0, category, category.TraceSeverity, message);
				}
			}
		}

		public static void LogError(string message)
		{
			SPDiagnosticsArea area = Current.Areas[ProductName];
			if (area != null)
			{
				SPDiagnosticsCategory category = area.Categories[DocuSignError];
				if (category != null)
				{
					Current.WriteTrace(0, category, category.TraceSeverity, message);
				}
			}
		}

		#region implementation
		/// <summary>
		/// Provides diagnostic areas.
		/// </summary>
		/// <returns>All diagnostic areas.</returns>
		[SharePointPermission(SecurityAction.LinkDemand, ObjectModel = true)]
		protected override IEnumerable<SPDiagnosticsArea> ProvideAreas()
		{
			List<SPDiagnosticsArea> areas = new List<SPDiagnosticsArea>
			{
				new SPDiagnosticsArea(ProductName, new List<SPDiagnosticsCategory>
				{
					new SPDiagnosticsCategory(DocuSignInfo, TraceSeverity.Medium, EventSeverity.Information),
					new SPDiagnosticsCategory(DocuSignError, TraceSeverity.Medium, EventSeverity.Information)
				})
			};
			return areas;
		}
		#endregion
	}

	public class DocuSignAPIService : DSAPI_WebService.APIService
	{
		public string UserName { get; set; }
		public string Password { get; set; }
		public string IntegratorKey { get; set; }
		public string SendOnBehalfOf { get; set; }

		// Override GetWebRequest to place DocuSign-specific X-DocuSign-Authentication header
		// into all HTTP/HTTPS API requests
		protected override System.Net.WebRequest GetWebRequest(Uri uri)
		{
			System.Net.HttpWebRequest request = base.GetWebRequest(uri) as System.Net.HttpWebRequest;
			if (Proxy != null)
			{
				request.Proxy = Proxy;
			}

			string auth = String.Format("<DocuSignCredentials><Username>{0}</Username><Password>{1}</Password><IntegratorKey>{2}</IntegratorKey><SendOnBehalfOf>{3}</SendOnBehalfOf></DocuSignCredentials>", UserName, Password, IntegratorKey, SendOnBehalfOf);
			request.Headers.Add("X-DocuSign-Authentication", auth);

			return request;
		}
	}

	public class DocuSignAcctMgmtService : DSAPI_AcctMgmt.AccountManagementService
	{
		public string UserName { get; set; }
		public string Password { get; set; }
		public string IntegratorKey { get; set; }

		// Override GetWebRequest to place DocuSign-specific X-DocuSign-Authentication header
		// into all HTTP/HTTPS API requests
		protected override System.Net.WebRequest GetWebRequest(Uri uri)
		{
			System.Net.HttpWebRequest request = base.GetWebRequest(uri) as System.Net.HttpWebRequest;
			if (Proxy != null)
			{
				request.Proxy = Proxy;
			}

			string auth = String.Format("<DocuSignCredentials><Username>{0}</Username><Password>{1}</Password><IntegratorKey>{2}</IntegratorKey></DocuSignCredentials>", UserName, Password, IntegratorKey);
			request.Headers.Add("X-DocuSign-Authentication", auth);

			return request;
		}
	}
	#endregion
}
