/*
 * Binds the load-model action: the model type, its location, the session name, and two lists that
 * describe the model's input and output properties. Load clears both collections before filling
 * them from the stored objects of each type. Save replaces all stored objects with the inputs
 * followed by the outputs, so a load followed by a save keeps both lists without duplicates.
 */
using AutoMate.Plugins.Advanced.Data;
using System;
using System.Collections.ObjectModel;
using System.Text;
using AutoMate.Plugins.Advanced.Actions;


namespace AutoMate.Plugins.Advanced.Binders.MachineLearning
{
    public class LoadModelBinder : GenericBinder
    {
        /// <summary>
        /// Save leaves out TYPE when ModelType equals this value, and Load passes it to GetEnum as
        /// the fallback. MLDotNet is therefore never written but still comes back on reading.
        /// </summary>
        private ModelType DefaultModelType = ModelType.MLDotNet;

        private ModelType modelType;

        private string modelLocation;

        public const string PModelType = "TYPE";
        public const string PModelName = "NAME";
        public const string PModelLocation = "LOCATION";

        public ObservableCollection<ModelInputProperty> ModelInputs { get; set; } = new ObservableCollection<ModelInputProperty>();

        public ObservableCollection<ModelOutputProperty> ModelOutputs { get; set; } = new ObservableCollection<ModelOutputProperty>();
        public ModelType ModelType
        {
            get
            {
                return modelType;
            }
            set
            {
                modelType = value;
                RaisePropertyChanged(nameof(ModelType));
            }
        }

        public string ModelLocation
        {
            get
            {
                return modelLocation;
            }
            set
            {
                modelLocation = value;
                RaisePropertyChanged(nameof(ModelLocation));
            }
        }

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            // Unlike the close-model and run-model binders, this reads the session name without
            // first checking HasSession.
            SessionName = context.Info.Action.GetSessionName(p);
            ModelType = p.GetEnum<ModelType>(PModelType, DefaultModelType);
            ModelLocation = p.GetString(PModelLocation, true);
            ModelInputs.Clear();
            foreach (var m in p.GetObjects<ModelInputProperty>())
            {
                ModelInputs.Add(m);
            }
            ModelOutputs.Clear();
            foreach (var m in p.GetObjects<ModelOutputProperty>())
            {
                ModelOutputs.Add(m);
            }
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            if (ModelType != DefaultModelType)
            {
                p.Set(PModelType, ModelType);
            }
            context.Info.Action.SetSessionName(p, SessionName);
            p.Set(PModelLocation, ModelLocation);
            // Both lists share one object store. Load tells them apart by asking GetObjects for
            // each type separately.
            p.RemoveObjects();
            p.AddObjects<ModelInputProperty>(ModelInputs);
            p.AddObjects<ModelOutputProperty>(ModelOutputs);
        }
    }
}
