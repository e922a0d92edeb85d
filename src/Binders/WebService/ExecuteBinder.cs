/*
 * Keeps the settings of a web service call built from a WSDL. These are the WSDL location, a type
 * name, a method name, a return type, the request, result and response variable names, a result
 * structure and a list of Argument objects. It builds on WebServiceControlBinder: Load and Save
 * call the base first, then copy their own strings by key and the arguments as objects of the
 * AmlParam. RWsdl, RTypeName and RMethodName give run-time values and throw
 * MissingRequiredParameterException when blank. Setters raise change notifications named with
 * nameof, so the names follow the properties rather than the upper-case keys.
 */
namespace AutoMate.Plugins.Advanced.Binders.WebService
{
    using System.Collections.ObjectModel;
    using AutoMate.Resources.Plugins;
    using Type;
    using Data;

    public class ExecuteBinder : WebServiceControlBinder
    {
        /// <summary>
        /// These are the keys under which each setting is stored. Load and Save must use the same
        /// constant for a value to round-trip.
        /// </summary>
        public const string PWsdl = "WSDLURL";
        public const string PTypeName = "TYPENAME";
        public const string PMethodName = "METHODNAME";
        public const string PReturnType = "RETURNTYPE";
        public const string PRequestVariable = "REQUESTVARIABLE";
        public const string PResultVariable = "RESULTVARIABLE";
        public const string PResponseVariable = "RESPONSEVARIABLE";
        public const string PResultStructure = "RESULTSTRUCTURE";

        private string _ResultStructure;
        private string _ResponseVariable;
        private string _ResultVariable;
        private string _RequestVariable;
        private string _ReturnType;
        private string _MethodName;
        private string _TypeName;
        private string _Wsdl;

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            Wsdl = p.GetString(PWsdl);
            TypeName = p.GetString(PTypeName);
            MethodName = p.GetString(PMethodName);
            ReturnType = p.GetString(PReturnType);
            RequestVariable = p.GetString(PRequestVariable);
            ResultVariable = p.GetString(PResultVariable);
            ResponseVariable = p.GetString(PResponseVariable);
            ResultStructure = p.GetString(PResultStructure);

            // Arguments are appended to whatever ArgumentList already holds; the list is not
            // cleared first, unlike in JsonSetValuesBinder.
            foreach (Argument tmpArg in p.GetObjects<Argument>())
            {
                ArgumentList.Add(tmpArg);
            }
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PWsdl, Wsdl, false);
            p.Set(PTypeName, TypeName, false);
            p.Set(PMethodName, MethodName, false);
            p.Set(PReturnType, ReturnType, false);
            p.Set(PRequestVariable, RequestVariable, false);
            p.Set(PResultVariable, ResultVariable, false);
            p.Set(PResponseVariable, ResponseVariable, false);
            p.Set(PResultStructure, ResultStructure, false);
            // Existing objects are removed first, as in JsonSetValuesBinder, and the list stays
            // filled after saving.
            p.RemoveObjects();
            p.AddObjects(ArgumentList);
        }

        /// <summary>
        /// Returns the stored text as it is, not through GetString as the JSON binders' getters do.
        /// </summary>
        public string RTypeName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(TypeName))
                {
                    throw new MissingRequiredParameterException(PTypeName);
                }

                return TypeName;
            }
        }

        /// <summary>
        /// Same check as RTypeName: a blank or whitespace-only name throws with the "METHODNAME"
        /// key.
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

        /// <summary>
        /// The WSDL location is also required; the other string settings have no run-time getter
        /// here.
        /// </summary>
        public string RWsdl
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Wsdl))
                {
                    throw new MissingRequiredParameterException(PWsdl);
                }

                return Wsdl;
            }
        }

        public string ResultStructure
        {
            get { return _ResultStructure; }
            set
            {
                _ResultStructure = value;
                RaisePropertyChanged(nameof(ResultStructure));
            }
        }

        public string ResponseVariable
        {
            get { return _ResponseVariable; }
            set
            {
                _ResponseVariable = value;
                RaisePropertyChanged(nameof(ResponseVariable));
            }
        }

        public string ResultVariable
        {
            get { return _ResultVariable; }
            set
            {
                _ResultVariable = value;
                RaisePropertyChanged(nameof(ResultVariable));
            }
        }

        public string RequestVariable
        {
            get { return _RequestVariable; }
            set
            {
                _RequestVariable = value;
                RaisePropertyChanged(nameof(RequestVariable));
            }
        }

        public string ReturnType
        {
            get { return _ReturnType; }
            set
            {
                _ReturnType = value;
                RaisePropertyChanged(nameof(ReturnType));
            }
        }

        public string MethodName
        {
            get { return _MethodName; }
            set
            {
                _MethodName = value;
                RaisePropertyChanged(nameof(MethodName));
            }
        }

        public string TypeName
        {
            get { return _TypeName; }
            set
            {
                _TypeName = value;
                RaisePropertyChanged(nameof(TypeName));
            }
        }

        public string Wsdl
        {
            get { return _Wsdl; }
            set
            {
                _Wsdl = value;
                RaisePropertyChanged(nameof(Wsdl));
            }
        }

        /// <summary>
        /// Created with the instance; Load and Save both act on whatever collection this public
        /// field holds.
        /// </summary>
        public ObservableCollection<Argument> ArgumentList = new ObservableCollection<Argument>();
    }
}
