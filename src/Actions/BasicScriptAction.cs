/*
 * Declares the script action, which has a single activity, ExecuteActivity, serving both as its
 * default and as its whole activity order.
 */
using System;
using System.Collections.Generic;
using AutoMate.Plugins.Advanced.Activities.BasicScript;

namespace AutoMate.Plugins.Advanced.Actions
{
	[ActionMetadata(
		ResourceClass = typeof(Resources.Plugins.Advanced.R),
		HelpId = 1001300,
		 TitleResource = "ActionTitleBasicScript",
		 DescriptionResource = "ActionDescriptionBasicScript1",
		 LicenseId = "661B65C0-C8E4-4618-9B8D-19DB393F4D15",
		 Category = ActionCategory.MachineLearning,
		 KeywordsResource = "KeywordsBasicScript")]
	[Action(Tag = "amscript", DefaultActivity = typeof(ExecuteActivity))]

	public class BasicScriptAction : ActionInfo
	{
		/// <summary>
		/// Adds only the two generic exceptions after the base declarations, with no
		/// script-specific error codes.
		/// </summary>
		public override void DeclareExceptions(IList<AutoMateException> exceptions)
		{
			base.DeclareExceptions(exceptions);

            exceptions.Add(new ActionNotSupportedException());
            exceptions.Add(new MissingRequiredParameterException());
		}

		protected override Type[] GetActivityOrder()
		{
			return new Type[] { typeof(ExecuteActivity) };
		}
    }
}
