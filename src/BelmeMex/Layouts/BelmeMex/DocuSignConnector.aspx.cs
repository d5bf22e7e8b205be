/*
 * Lets a user switch DocuSign actions on or off for one SharePoint list, named by the listid query
 * string. The choice is kept as a DocSign_Enabled value of "1" or "0" in the property bag of the
 * list's root folder. Page_Load shows that flag in the checkbox on first load. btnSave_Click
 * either adds one ribbon action and three item-menu actions or removes them, then updates the flag
 * and returns to the list's default view. The second namespace adds a diagnostics service that
 * writes trace entries under a DocuSign area, and two web service clients that attach DocuSign
 * credentials as a header on every outgoing request.
 */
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
			// Throws if listid is missing or is not a GUID, or if no list in the current web has
			// that ID; btnSave_Click repeats the same lookup.
			var lst = Microsoft.SharePoint.SPContext.Current.Web.Lists[new Guid(Request.QueryString["listid"])];
			SPFolder root = lst.RootFolder;
			// The checkbox is set from the flag only on the first request, so on a postback it
			// keeps the user's own choice for the click handler to read.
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
				// When the flag is already on, the existing actions stay in place and the method
				// returns before the redirect at its end.
				if (root.Properties["DocSign_Enabled"] != null && root.Properties["DocSign_Enabled"].ToString() == "1")
				{
					//Nothing to do. User has checked box when box is already checked.
					return;
				}

				//Add button in menu
				SPUserCustomAction ribbonAction = lst.UserCustomActions.Add();
				ribbonAction.Title = "DocuSign";
				ribbonAction.Description = "DocuSign";
				ribbonAction.Location = "CommandUI.Ribbon";
				ribbonAction.Sequence = 0;
				// The ribbon markup comes from a resource string. This action has sequence 0, so
				// removal finds it by its title rather than by sequence.
				ribbonAction.CommandUIExtension = global::BelmeMex.Resource1.RibbonBar;
				ribbonAction.Update();

				//Add buttons to list items
				SPUserCustomAction goToDocuSignAction = lst.UserCustomActions.Add();
				goToDocuSignAction.Title = "Go to DocuSign";
				goToDocuSignAction.ImageUrl = "~sitecollection/_layouts/15/images/EvbeZa/docusign.png";
				goToDocuSignAction.Location = "EditControlBlock";
				// Sequences 10001 to 10003 mark the three item-menu actions, and the removal
				// branch deletes any custom action on the list in that range.
				goToDocuSignAction.Sequence = 10001;

				// SharePoint fills {ItemId}, {ListId}, {ItemUrl} and {Source} for each item, so
				// DocuSignSend.aspx receives the request type plus the item and the page to return
				// to.
				goToDocuSignAction.Url = "~sitecollection/_layouts/15/BelmeMex/DocuSignSend.aspx?userRequest=GoToDocuSign&ItemId={ItemId}&ListId={ListId}&ItemURL={ItemUrl}&onFinishURL={Source}";
				goToDocuSignAction.Update();

				SPUserCustomAction sendAction = lst.UserCustomActions.Add();
				sendAction.Title = "Get signatures with DocuSign";
				sendAction.ImageUrl = "~sitecollection/_layouts/15/images/EvbeZa/docusign.png";
				sendAction.Location = "EditControlBlock";
				sendAction.Sequence = 10002;
				sendAction.Url = "~sitecollection/_layouts/15/BelmeMex/DocuSignSend.aspx?userRequest=SendWithDocuSign&ItemId={ItemId}&ListId={ListId}&ItemURL={ItemUrl}&onFinishURL={Source}";
				sendAction.Update();

                SPUserCustomAction signAction = lst.UserCustomActions.Add();
				signAction.Title = "Sign with DocuSign";
				signAction.ImageUrl = "~sitecollection/_layouts/15/images/EvbeZa/DSIcon16x16.gif";
				signAction.Location = "EditControlBlock";
				signAction.Sequence = 10003;
				signAction.Url = "~sitecollection/_layouts/15/BelmeMex/DocuSignSend.aspx?userRequest=SignWithDocuSign&ItemId={ItemId}&ListId={ListId}&ItemURL={ItemUrl}&onFinishURL={Source}";
				signAction.Update();
                

				//set flag that it's on
				root.Properties["DocSign_Enabled"] = "1";
				root.Update();
			}
			else
			{
				//remove buttons
                System.Collections.Generic.List<Guid> remove = new System.Collections.Generic.List<Guid>();
			    // An action is marked if its sequence is 10001–10003 or its title matches one of
			    // three names; the ribbon action titled DocuSign has sequence 0 and is caught by
			    // the title test.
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
			    // Deletion runs by ID after the scan finishes, so the collection is not changed
			    // while it is being enumerated.
			    foreach (var r in remove)
			    {
			        lst.UserCustomActions[r].Delete();
			    }

				//set flag that it's off
				root.Properties["DocSign_Enabled"] = "0";
				root.Update();
			}

			// Passing false keeps Redirect from ending the thread, and CompleteRequest then skips
			// the remaining pipeline events.
			Response.Redirect(lst.DefaultViewUrl, false);
			Context.ApplicationInstance.CompleteRequest();
		}
	}
}

namespace BelmeMex
{
	#region diagnostics and clients
	/// <summary>
	/// Registers a DocuSign diagnostics area with one info category and one error category in the
	/// local farm, and writes trace entries to them.
	/// </summary>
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

		/// <summary>
		/// The instance is created on first access and reused after that; LogInfo and LogError go
		/// through this instance, not through Local.
		/// </summary>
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
			// If the area or the category is not found, the message is dropped without an error.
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
			// Both categories use Medium trace severity and Information event severity, so LogInfo
			// and LogError differ only in the category they record.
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
			// Every SOAP call is built here, so every request carries the header; a proxy set on
			// the client is copied onto the request.
			System.Net.HttpWebRequest request = base.GetWebRequest(uri) as System.Net.HttpWebRequest;
			if (Proxy != null)
			{
				request.Proxy = Proxy;
			}

			// The credentials travel as a small XML document in the header of each request, and
			// SendOnBehalfOf is included here.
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

			// Same header as the API client, but without the SendOnBehalfOf element.
			string auth = String.Format("<DocuSignCredentials><Username>{0}</Username><Password>{1}</Password><IntegratorKey>{2}</IntegratorKey></DocuSignCredentials>", UserName, Password, IntegratorKey);
			request.Headers.Add("X-DocuSign-Authentication", auth);

			return request;
		}
	}
	#endregion
}
