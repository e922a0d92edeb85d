using System;
using System.Text;
using AutoMate.Plugins.Advanced.Actions;
using AutoMate.Plugins.Advanced.Binders.Security;
using AutoMate.Utilities.UI;

namespace AutoMate.Plugins.Advanced.Activities.Security
{
	/// <summary>
	///<infobubble>The .NET Framework class that contains the logic, data, and other information that describes this activity.</infobubble>
	/// </summary>
	[ActivityMetadata(
		ResourceClass = typeof(Resources.Plugins.Advanced.R),
		LabelResource = "ActivityLabelSecurityAuthenticate",
		TitleResource = "ActivityTitleSecurityAuthenticate",
		CategoryResource = "CategoryGeneral",
		KeywordsResource = "KeywordsSecurityAuthenticate",
		HelpId = 1004801)]
	[LegacyActivity(ActionTag = "AMAUTHENTICATE"), Activity(
		Id = "authenticate", BelongsTo = typeof(SecurityAction), BinderType = typeof (AuthenticateBinder)
		)]
	public class AuthenticateActivity : ActivityInfo
	{

		/// <summary>
		/// Works on the raw parameters rather than a binder; checks are ordered so a password wins
		/// over a user name.
		/// </summary>
		public override string GetStepDescription(AmlParam p)
		{	
		     
			if(p.Has("PASSWORD"))
			{
				// The password text is not shown, only a fixed description.
				return Resources.Plugins.Advanced.R.ActivitySDSecurityAuthenticatePwd;
			}
			else if(p.Has("USERNAME"))
			{
				return String.Format(Resources.Plugins.Advanced.R.ActivitySDSecurityAuthenticateUser, p.GetString("USERNAME"));
			}
			else
			{
				// Used when neither PASSWORD nor USERNAME is present.
				return Resources.Plugins.Advanced.R.ActivitySDSecurityAuthenticateUserPwd;
			}		
		}
		/// <summary>
		/// Default constructor - required for all activities.
		/// <seealso cref="ActivityInfo"/>
		/// </summary>
		public AuthenticateActivity()
			: base()
		{
			
		}

	}
}
