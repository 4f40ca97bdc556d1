namespace GARVITIA.Properties;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
internal partial class Resources
{

    private static global::System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal Resources()
    {
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager
    {
        get
        {
            if ((resourceMan == null))
            {
                global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GARVITIA.Properties.Resources", typeof(Resources).Assembly);
                resourceMan = temp;
            }
            return resourceMan;
        }
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture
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

    internal static global::System.Drawing.Bitmap BtnDn
    {
        get
        {
            object obj = ResourceManager.GetObject("BtnDn", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap BtnUp
    {
        get
        {
            object obj = ResourceManager.GetObject("BtnUp", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap CBT_Series_Logo_Full_090519
    {
        get
        {
            object obj = ResourceManager.GetObject("CBT_Series_Logo_Full_090519", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap D1
    {
        get
        {
            object obj = ResourceManager.GetObject("D1", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap D2
    {
        get
        {
            object obj = ResourceManager.GetObject("D2", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap D3
    {
        get
        {
            object obj = ResourceManager.GetObject("D3", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap D4
    {
        get
        {
            object obj = ResourceManager.GetObject("D4", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap D5
    {
        get
        {
            object obj = ResourceManager.GetObject("D5", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap D6
    {
        get
        {
            object obj = ResourceManager.GetObject("D6", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap F10000Hz
    {
        get
        {
            object obj = ResourceManager.GetObject("F10000Hz", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap F1000Hz
    {
        get
        {
            object obj = ResourceManager.GetObject("F1000Hz", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap F100Hz
    {
        get
        {
            object obj = ResourceManager.GetObject("F100Hz", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap F1250Hz
    {
        get
        {
            object obj = ResourceManager.GetObject("F1250Hz", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap F125Hz
    {
        get
        {
            object obj = ResourceManager.GetObject("F125Hz", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap F1600Hz
    {
        get
        {
            object obj = ResourceManager.GetObject("F1600Hz", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap F160Hz
    {
        get
        {
            object obj = ResourceManager.GetObject("F160Hz", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap F2000Hz
    {
        get
        {
            object obj = ResourceManager.GetObject("F2000Hz", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap F200Hz
    {
        get
        {
            object obj = ResourceManager.GetObject("F200Hz", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap F2500Hz
    {
        get
        {
            object obj = ResourceManager.GetObject("F2500Hz", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap F250Hz
    {
        get
        {
            object obj = ResourceManager.GetObject("F250Hz", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap F3150Hz
    {
        get
        {
            object obj = ResourceManager.GetObject("F3150Hz", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap F315Hz
    {
        get
        {
            object obj = ResourceManager.GetObject("F315Hz", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap F4000Hz
    {
        get
        {
            object obj = ResourceManager.GetObject("F4000Hz", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap F400Hz
    {
        get
        {
            object obj = ResourceManager.GetObject("F400Hz", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap F5000Hz
    {
        get
        {
            object obj = ResourceManager.GetObject("F5000Hz", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap F500Hz
    {
        get
        {
            object obj = ResourceManager.GetObject("F500Hz", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap F6300Hz
    {
        get
        {
            object obj = ResourceManager.GetObject("F6300Hz", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap F630Hz
    {
        get
        {
            object obj = ResourceManager.GetObject("F630Hz", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap F8000Hz
    {
        get
        {
            object obj = ResourceManager.GetObject("F8000Hz", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap F800Hz
    {
        get
        {
            object obj = ResourceManager.GetObject("F800Hz", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap DRADETIA_logo
    {
        get
        {
            object obj = ResourceManager.GetObject("DRADETIA_logo", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap JBLlogo
    {
        get
        {
            object obj = ResourceManager.GetObject("JBLlogo", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap JBLlogoPrint
    {
        get
        {
            object obj = ResourceManager.GetObject("JBLlogoPrint", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }

    internal static global::System.Drawing.Bitmap PrintPreviewHS
    {
        get
        {
            object obj = ResourceManager.GetObject("PrintPreviewHS", resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }
}
