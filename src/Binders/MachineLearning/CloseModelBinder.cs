/*
 * Binds only the close-model action's session name, reading and writing it through the helper at
 * context.Info.Action.
 */
using AutoMate.Plugins.Advanced.Data;
using System;
using AutoMate.Plugins.Advanced.Actions;


namespace AutoMate.Plugins.Advanced.Binders.MachineLearning
{
    public class CloseModelBinder : GenericBinder
    {
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            // When no session is stored, SessionName keeps its current value instead of being
            // reset.
            if (context.Info.Action.HasSession(p))
                SessionName = context.Info.Action.GetSessionName(p);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            context.Info.Action.SetSessionName(p, SessionName);
        }

    }
}
