/*
 * Builds the step-list description of the AutoMate shutdown activity from its
 * ShutdownAutoMateBinder. It writes a fixed shutdown sentence, then an end-all-tasks clause when
 * the binder asks for it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AutoMate.Plugins.Advanced.Actions;
using AutoMate.Plugins.Advanced.Binders.AutoMateActions;
using AutoMate.Utilities.v11.UI;

namespace AutoMate.Plugins.Advanced.Activities.AutoMateActions
{
	/// <summary>
	///<infobubble>The .NET Framework class that contains the logic, data, and other information that describes this activity.</infobubble>
	/// </summary>
	[ActivityMetadata(
		ResourceClass = typeof(Resources.Plugins.Advanced.R),
		LabelResource = "ActivityLabelShutdownAutoMate",
		TitleResource = "ActivityTitleShutdownAutoMate",
		CategoryResource = "CategoryGeneral",
		KeywordsResource = "KeywordsShutdownAutoMate",
		SupportedSuite = AppSuite.ASClassic,
		HelpId = 1001102)]
	[LegacyActivity(ActionTag = "AMSHUTDOWNAM"), Activity(
		Id = "shutdown_automate", BelongsTo = typeof (AutoMateAction),BinderType = typeof(ShutdownAutoMateBinder)
		)]
	public class ShutdownAutoMateActivity : ActivityInfo
	{

		public override void DeclareExceptions(IList<AutoMateException> exceptions)
		{
			base.DeclareExceptions(exceptions);
		}

		public override void DescribeStep(DescribeStepArgs args)
		{
			StringBuilder step = args.Builder;
			// A direct cast, so a binder of another type throws InvalidCastException before
			// anything is appended.
			ShutdownAutoMateBinder binder = (ShutdownAutoMateBinder)args.Binder;
			  // Always appended first, so the end-tasks clause follows it. The format call has no
			  // arguments, so the resource must hold no placeholders.
			  step.Append(String.Format(Resources.Plugins.Advanced.R.ActivitySDShutdownAutomateActivity));
			// When EndTasks is false the description is only the shutdown sentence.
			if (binder.EndTasks)
			{
				step.Append(String.Format(Resources.Plugins.Advanced.R.ActivitySDendAllTasks));
			}
		}
	        		/// <summary>
		/// Default constructor - required for all activities.
		/// <seealso cref="ActivityInfo"/>
		/// </summary>
		public ShutdownAutoMateActivity()
			: base()
		{
		}
	}
}
