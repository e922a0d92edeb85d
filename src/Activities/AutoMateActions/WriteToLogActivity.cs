/*
 * Describes the write-to-log step by choosing one of four localized sentences according to the
 * binder's LoggingLevel and inserting the logged text into it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AutoMate.Plugins.Advanced.Actions;
using AutoMate.Plugins.Advanced.Binders.AutoMateActions;
using AutoMate.Utilities.v11.UI;

namespace AutoMate.Plugins.Advanced.Activities.AutoMateActions
{
    [ActivityMetadata(
		ResourceClass = typeof(Resources.Plugins.Advanced.R),
		LabelResource = "ActivityLabelWriteToLog",
		TitleResource = "ActivityTitleWriteToLog",
		CategoryResource = "CategoryGeneral",
		KeywordsResource = "KeywordsWriteToLog",
		SupportedSuite = AppSuite.ASClassic,
		HelpId = 1001103)]
	[LegacyActivity(ActionTag = "AMWRITETOLOG"), Activity(
		Id = "write_to_log", BelongsTo = typeof (AutoMateAction),BinderType = typeof (WriteToLogBinder)
		)]
	public class WriteToLogActivity : ActivityInfo
	{

		public override void DeclareExceptions(IList<AutoMateException> exceptions)
		{
			base.DeclareExceptions(exceptions);
		}

		public override void DescribeStep(DescribeStepArgs args)
		{
			StringBuilder step = args.Builder;
			WriteToLogBinder binder = (WriteToLogBinder)args.Binder;
			// The four checks are separate ifs on the same value, so at most one matches. For
			// example, Warning runs only the last branch, and a level outside these four appends
			// nothing, leaving the description empty.
			if (binder.LoggingLevel == LoggingLevel.UserMessage)
			{
				// binder.Log is the single format argument in every branch, and String.Format
				// renders a null argument as empty text.
				step.Append(String.Format(Resources.Plugins.Advanced.R.ActivitySDwriteusermessage, binder.Log));
			}

			if (binder.LoggingLevel == LoggingLevel.Error)
			{
				step.Append(String.Format(Resources.Plugins.Advanced.R.ActivitySDwriterror, binder.Log));
			}

			if (binder.LoggingLevel == LoggingLevel.VerboseInformation)
			{
				step.Append(String.Format(Resources.Plugins.Advanced.R.ActivitySDwriterverbose, binder.Log));
			}

			if (binder.LoggingLevel == LoggingLevel.Warning)
			{
				step.Append(String.Format(Resources.Plugins.Advanced.R.ActivitySDwritewarning, binder.Log));
			}
		}
	        		/// <summary>
		/// Default constructor - required for all activities.
		/// <seealso cref="ActivityInfo"/>
		/// </summary>
		public WriteToLogActivity()
			: base()
		{
		}
	}
}
