/*
 * Binds the parameters of the DLL function action: file path, type and method names, return type,
 * result variable and structure, the unload flag, and a list of Argument objects. Load copies each
 * keyed string and the flag into properties and appends the stored Argument objects to
 * ArgumentList. Save writes the same keys back and replaces the stored objects with the list's
 * current contents. The R-prefixed accessors throw MissingRequiredParameterException for the three
 * values they check.
 */
using System.Collections.ObjectModel;
using AutoMate.Plugins.Advanced.Actions;
using AutoMate.Plugins.Advanced.Data;

namespace AutoMate.Plugins.Advanced.Binders.DLL
{
    public class ExecuteFunctionBinder : GenericBinder
    {
        #region Constants
        public const string PDllPath = "DLLFILEPATH";
        public const string PType = "TYPE";
        public const string PMethodName = "METHODNAME";
        public const string PReturnType = "RETURNTYPE";
        public const string PResultVariable = "RESULTVARIABLE";
        public const string PResultStructure = "RESULTSTRUCTURE";
        public const string PUnloadDll = "UNLOADDLL";

        #endregion

        #region Properties

        private bool _UnloadDll;

        private string _ResultStructure;

        private string _ResultVariable;

        private string _ReturnType;

        private string _MethodName;

        private string _Type;

        private string _DllPath;

        /// <summary>
        /// A public field rather than a property, so replacing it raises no PropertyChanged. The
        /// collection itself reports Add and Remove through CollectionChanged. It is created once
        /// here, and Load adds into this same instance.
        /// </summary>
        public ObservableCollection<Argument> ArgumentList = new ObservableCollection<Argument>();
        #endregion

        #region ReadOnlyProperties

        /// <summary>
        /// Whitespace-only values count as missing here, as in the other two checked accessors: a
        /// path of "  " throws with the key DLLFILEPATH.
        /// </summary>
        public string RDllPath
        {
            get
            {
                if (string.IsNullOrWhiteSpace(DllPath))
                {
                    throw new MissingRequiredParameterException(PDllPath);
                }
                return DllPath;
            }
        }

        /// <summary>
        /// Same check as RDllPath, reporting RETURNTYPE when the return type is blank.
        /// </summary>
        public string RReturnType
        {
            get
            {
                if (string.IsNullOrWhiteSpace(ReturnType))
                {
                    throw new MissingRequiredParameterException(PReturnType);
                }
                return ReturnType;
            }
        }

        /// <summary>
        /// Same check again, reporting METHODNAME.
        /// </summary>
        public string RMethodName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(MethodName))
                {
                    throw new MissingRequiredParameterException(PMethodName);
                }
                return MethodName;
            }
        }
        #endregion

        #region Methods
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            DllPath = p.GetString(PDllPath);
            this.Type = p.GetString(PType);
            MethodName = p.GetString(PMethodName);
            ReturnType = p.GetString(PReturnType);
            ResultVariable = p.GetString(PResultVariable);
            ResultStructure = p.GetString(PResultStructure);
            UnloadDll = p.GetBoolean(PUnloadDll, true);
            // Arguments are appended in the order GetObjects returns them. ArgumentList is not
            // cleared first, so a second Load on the same binder adds to the entries already
            // there.
            foreach (var m in p.GetObjects<Argument>())
            {
                ArgumentList.Add(m);
            }
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PDllPath, DllPath);
            p.Set(PType, this.Type);
            p.Set(PMethodName, MethodName);
            p.Set(PReturnType, ReturnType);
            p.Set(PResultVariable, ResultVariable);
            p.Set(PResultStructure, ResultStructure);
            p.Set(PUnloadDll, UnloadDll, true);
            // Existing objects are removed first, as in the model binders, so saving again does
            // not repeat them.
            p.RemoveObjects();
            // AddObjects receives the live collection, so whatever ArgumentList holds at the
            // moment Save runs is what gets stored.
            p.AddObjects<Argument>(ArgumentList);
        }
        #endregion

        public bool UnloadDll
        {
            get
            {
                return _UnloadDll;
            }
            set
            {
                _UnloadDll = value;
            }
        }

        public string ResultStructure
        {
            get
            {
                return _ResultStructure;
            }
            set
            {
                _ResultStructure = value;
                RaisePropertyChanged(nameof(ResultStructure));
            }
        }

        public string ResultVariable
        {
            get
            {
                return _ResultVariable;
            }
            set
            {
                _ResultVariable = value;
                RaisePropertyChanged(nameof(ResultVariable));
            }
        }

        public string ReturnType
        {
            get
            {
                return _ReturnType;
            }
            set
            {
                _ReturnType = value;
                RaisePropertyChanged(nameof(ReturnType));
            }
        }

        public string MethodName
        {
            get
            {
                return _MethodName;
            }
            set
            {
                _MethodName = value;
                RaisePropertyChanged(nameof(MethodName));
            }
        }

        /// <summary>
        /// Inside this class the property name Type hides System.Type; Load and Save reach it as
        /// this.Type.
        /// </summary>
        public string Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
                RaisePropertyChanged(nameof(Type));
            }
        }

        public string DllPath
        {
            get
            {
                return _DllPath;
            }
            set
            {
                _DllPath = value;
                RaisePropertyChanged(nameof(DllPath));
            }
        }
    }

}
