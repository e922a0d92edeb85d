/*
 * Binds the run-model action: the session name, the variable and structure that receive the
 * result, and the list of model inputs. Load sets SessionName only when one is stored and clears
 * Inputs before refilling it. Save writes every value back and replaces the stored objects with
 * the current Inputs.
 */
using AutoMate.Plugins.Advanced.Data;
using System;
using System.Collections.ObjectModel;
using System.Text;


namespace AutoMate.Plugins.Advanced.Binders.MachineLearning
{
    public class RunModelBinder: GenericBinder
    {
        private string resultVariable;

        private string resultStructure;

        public const string PResultStructure = "RESULTSTRUCTURE";

        public const string PResultVariable = "RESULTVARIABLE";

        public ObservableCollection<ModelInputProperty> Inputs { get; set; } = new ObservableCollection<ModelInputProperty>();

        public string ResultVariable
        {
            get
            {
                return resultVariable;
            }
            set
            {
                resultVariable = value;
                RaisePropertyChanged(nameof(ResultVariable));
            }
        }

        public string ResultStructure
        {
            get
            {
                return resultStructure;
            }
            set
            {
                resultStructure = value;
                RaisePropertyChanged(nameof(ResultStructure));
            }
        }

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            // With no stored session, SessionName keeps whatever value it already had.
            if (context.Info.Action.HasSession(p))
                SessionName = context.Info.Action.GetSessionName(p);
            ResultStructure = p.GetString(PResultStructure);
            ResultVariable = p.GetString(PResultVariable);
            // Clearing first keeps a repeated Load from doubling the list.
            Inputs.Clear();
            foreach (var m in p.GetObjects<ModelInputProperty>())
            {
                Inputs.Add(m);
            }
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            context.Info.Action.SetSessionName(p, SessionName);
            p.Set(PResultStructure, ResultStructure);
            p.Set(PResultVariable, ResultVariable);
            // RemoveObjects runs before AddObjects, so after a save only the current Inputs are
            // stored and not earlier copies as well.
            p.RemoveObjects();
            p.AddObjects<ModelInputProperty>(Inputs);
        }
    }
}
