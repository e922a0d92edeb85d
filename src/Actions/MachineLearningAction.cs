/*
 * Declares the machine learning action, whose three activities load a model into a session, run it
 * and close it, with loading as the default.
 */
using System;
using System.Collections.Generic;
using AutoMate.Plugins.Advanced.Activities.MachineLearning;

namespace AutoMate.Plugins.Advanced.Actions
{
	[ActionMetadata(
		 ResourceClass = typeof(Resources.Plugins.Advanced.R),
		 TitleResource = "ActionTitleML",
		 DescriptionResource = "ActionDescriptionML",
		 LicenseId = "17E4A021-781E-41F7-93D4-C330D7B3BBC6",
		 Category = ActionCategory.MachineLearning,
		 KeywordsResource = "KeywordsML",
		 HelpId = 1007000)]
	[Action(Tag = "amml", DefaultActivity = typeof(LoadModelActivity))]

	public class MachineLearningAction : ActionInfo
	{
		/// <summary>
		/// Adds two errors after the base ones: an unable-to-load-model code paired with an IO
		/// message, and a compilation error code paired with a compilation-failed message.
		/// </summary>
		public override void DeclareExceptions(IList<AutoMateException> exceptions)
		{
			base.DeclareExceptions(exceptions);
			exceptions.Add(new ActivityException(AdvancedErrors.UnableToLoadModel,
				Resources.Plugins.Advanced.R.UnableToLoadModelIO));
			exceptions.Add(new ActivityException(AdvancedErrors.CompilationError,
				Resources.Plugins.Advanced.R.ActivityRuntimeErrorCompilationFailed));
		}

		/// <summary>
		/// Load, run, close follows a session's life. LoadModelActivity is the one marked
		/// CreatesSession, and the other two refer to that session by name.
		/// </summary>
		protected override Type[] GetActivityOrder()
		{
			return new Type[] { typeof(LoadModelActivity), typeof(RunModelActivity), typeof(CloseModelActivity) };
		}
	}
}
