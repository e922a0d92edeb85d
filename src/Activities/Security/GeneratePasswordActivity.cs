/*
 * Describes the generate-password step directly from the raw AML parameters rather than a binder.
 * It composes a base sentence with optional pattern and length fragments, and builds a fresh
 * string on each call.
 */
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
		LabelResource = "ActivityLabelSecurityGeneratePassword",
		TitleResource = "ActivityTitleSecurityGeneratePassword",
		CategoryResource = "CategoryGeneral",
		KeywordsResource = "KeywordsSecurityGeneratePassword",
		HelpId = 1004802)]
	[LegacyActivity(ActionTag = "AMGENERATEPASSWORD"), Activity(
		Id = "generate_password", BelongsTo = typeof(SecurityAction), BinderType = typeof (GeneratePasswordBinder)
		)]
	public class GeneratePasswordActivity : ActivityInfo
	{

		public override string GetStepDescription(AmlParam p)
		{
			StringBuilder builder = new StringBuilder();
			// Reads GENERATEUSING as a PasswordGenerationMode, passing CharacterSet as the default
			// value to GetEnum.
			PasswordGenerationMode mode = p.GetEnum<PasswordGenerationMode>("GENERATEUSING", PasswordGenerationMode.CharacterSet, false);
			string passwordLength = p.GetString("LENGTH");
			string pattern = p.GetString("PATTERN");
			string resultVariable = p.GetString("RESULTVARIABLE");

			// The enum is formatted through ToString, so the sentence shows its member name, such
			// as CharacterSet, next to the result variable.
			builder.Append(String.Format(Resources.Plugins.Advanced.R.ActivitySDSecurityGeneratePassword, mode, resultVariable));
			// Pattern always comes before length. Each fragment is added only when its text is
			// non-empty, so PATTERN set with LENGTH empty yields the base sentence plus the
			// pattern fragment.
			if (!string.IsNullOrEmpty(pattern))
			{
				builder.Append(String.Format(Resources.Plugins.Advanced.R.ActivitySDSecurityGeneratePasswordPattern, pattern));
			}
			if (!string.IsNullOrEmpty(passwordLength))
			{
				builder.Append(String.Format(Resources.Plugins.Advanced.R.ActivitySDSecurityGeneratePasswordLength, passwordLength));
			}		

			return builder.ToString();
		}
		/// <summary>
		/// Default constructor - required for all activities.
		/// <seealso cref="ActivityInfo"/>
		/// </summary>
		public GeneratePasswordActivity()
			: base()
		{
			
		}

	}
}
