namespace Obledex.PLC.Language
{
    using System.ComponentModel;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class IOLinkPortEventCode
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Resource class doesn't used by C#")]
        internal  IOLinkPortEventCode()
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Obledex.PLC.Language.IOLinkPortEventCode", typeof(IOLinkPortEventCode).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string EventCode_8CA0
        {
            get
            {
                return ResourceManager.GetString("EventCode_8CA0", resourceCulture);
            }
        }

        public static string EventCode_8CA1
        {
            get
            {
                return ResourceManager.GetString("EventCode_8CA1", resourceCulture);
            }
        }

        public static string EventCode_8CA2
        {
            get
            {
                return ResourceManager.GetString("EventCode_8CA2", resourceCulture);
            }
        }

        public static string EventCode_8CA3
        {
            get
            {
                return ResourceManager.GetString("EventCode_8CA3", resourceCulture);
            }
        }

        public static string EventCode_8CA4
        {
            get
            {
                return ResourceManager.GetString("EventCode_8CA4", resourceCulture);
            }
        }

        public static string EventCode_8CA5
        {
            get
            {
                return ResourceManager.GetString("EventCode_8CA5", resourceCulture);
            }
        }


        public static string EventCode_8CA6
        {
            get
            {
                return ResourceManager.GetString("EventCode_8CA6", resourceCulture);
            }
        }

        public static string EventCode_8CA7
        {
            get
            {
                return ResourceManager.GetString("EventCode_8CA7", resourceCulture);
            }
        }

        public static string EventCode_8CA8
        {
            get
            {
                return ResourceManager.GetString("EventCode_8CA8", resourceCulture);
            }
        }

        public static string EventCode_8CA9
        {
            get
            {
                return ResourceManager.GetString("EventCode_8CA9", resourceCulture);
            }
        }

        public static string EventCode_8CAA
        {
            get
            {
                return ResourceManager.GetString("EventCode_8CAA", resourceCulture);
            }
        }
        
        public static string EventCode_8CAB
        {
            get
            {
                return ResourceManager.GetString("EventCode_8CAB", resourceCulture);
            }
        }

        public static string EventCode_8CAC
        {
            get
            {
                return ResourceManager.GetString("EventCode_8CAC", resourceCulture);
            }
        }

        public static string EventCode_8CAD
        {
            get
            {
                return ResourceManager.GetString("EventCode_8CAD", resourceCulture);
            }
        }

        public static string EventCode_8CAE
        {
            get
            {
                return ResourceManager.GetString("EventCode_8CAE", resourceCulture);
            }
        }

        public static string EventCode_FF21
        {
            get
            {
                return ResourceManager.GetString("EventCode_FF21", resourceCulture);
            }
        }

        public static string EventCode_FF22
        {
            get
            {
                return ResourceManager.GetString("EventCode_FF22", resourceCulture);
            }
        }

        public static string EventCode_FF23
        {
            get
            {
                return ResourceManager.GetString("EventCode_FF23", resourceCulture);
            }
        }

        public static string EventCode_FF24
        {
            get
            {
                return ResourceManager.GetString("EventCode_FF24", resourceCulture);
            }
        }

        public static string EventCode_FF25
        {
            get
            {
                return ResourceManager.GetString("EventCode_FF25", resourceCulture);
            }
        }
    }
}
