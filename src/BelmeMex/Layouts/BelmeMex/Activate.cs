using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BelmeMex.Layouts.BelmeMex
{
   ///<summary> 
    /// A page class which stores the account password posted in the request's form.  
    /// </summary> 
    public class Activate : LayoutsPageBase
    {
        /// <summary>  
        /// Gets or sets the controller.  
        /// </summary>  
        /// <value>The controller.</value>  
        private SharePointController Controller
        {
            get;
            set;
        }

        /// <summary>  
        /// Gets or sets the site.  
        /// </summary>  
        /// <value>The site.</value>  
        private SPSite CurrentSite
        {
            get;
            set;
        }
      
        /// <summary>  
        /// Sets the control's values when the page is loaded.  
        /// </summary>  
        /// <param name="sender">The sender.</param>  
        /// <param name="e">The instance containing the event data to initialize from.</param>  
        protected void Page_Load(object sender, EventArgs e)
        {
            this.SetControllerValues();
            
            // The password is taken only when the request is not a postback.
            if (!IsPostBack)
            {
                this.SetPassword();
            }
        }

        /// <summary>  
        /// Sets the account pasword from the predecessor page argument.  
        /// The posted form must contain only one item which is the result from the previous page.	
	    /// </summary>	
	    protected void SetPassword()	
	    {	
	        // Non-administrators get 401 and nothing is stored.
	        if (!Controller.IsAdmin())	
	        {	
	            this.Response.StatusCode = 401;	
	            this.Response.StatusDescription = "User is not a site administrator";	
	        }
	        else	
	        {	
		        // Exactly one form field is expected. Its value, whatever its key, is passed on as
		        // the password. Zero fields or several fields give 400.
		        if (this.Request.Form.Count != 1)	
		        {	
			        this.Response.StatusCode = 400;	
		        }	
		        else
		        {
			       string arg = this.Request.Form[0];	
			           
			        // 417 when the controller rejects the value. On success the return value of
			        // AccountCredentialsExist is not used.
			        if (!Controller.SetAccountPassword(arg))
			        {	
				        this.Response.StatusCode = 417;
			        }	
			        else
			        {	
				        Controller.AccountCredentialsExist();
			        }	
		        }	
	        }	
	    }

        /// <summary>
        /// Sets the control's values.
        /// </summary>
        protected void SetControllerValues()
        {
            try
            {
                // The controller is bound to the root web of the current site collection, not the
                // current web.
                this.CurrentSite = SPContext.Current.Site;

                SPWeb web = this.CurrentSite.RootWeb;
                if (web != null)
                {
                    this.Controller = new SharePointController(web, SPContext.Current.Site);

                    this.Controller.RawUrl = this.Request.RawUrl;
                    this.Controller.QueryString = this.Request.QueryString;
                    this.Controller.RequestPath = this.Request.Path;

                    this.Controller.CurrentUrl = string.Empty;
                    // No envelope check runs for this page.
                    this.Controller.PerformEnvelopeCheck = false;
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
