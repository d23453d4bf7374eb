namespace SFP.Properties
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("SFP.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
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

        internal static global::System.Drawing.Bitmap add_list_16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("add_list_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap btn_google_signin_light_normal_
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("btn_google_signin_light_normal_", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap checked_checkbox_16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("checked_checkbox_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap cleaner
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("cleaner", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap cleaner32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("cleaner32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap cleaner64
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("cleaner64", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap collapse_up_16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("collapse_up_16", resourceCulture); }
        }

        internal static global::System.Drawing.Icon defaultIco
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("defaultIco", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap delete_3_16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("delete_3_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap expand_down_16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("expand_down_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap GoogleDrive32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("GoogleDrive32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap inrx32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("inrx32", resourceCulture); }
        }

        internal static global::System.Drawing.Icon list_2_16
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("list_2_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap live_mobile_phone_8_16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("live_mobile_phone_8_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap liveCancelSyncNavyBlue16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("liveCancelSyncNavyBlue16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap liveDeleteNavyBlue16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("liveDeleteNavyBlue16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap liveDownloadNavyBlue16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("liveDownloadNavyBlue16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap liveSyncNavyBlue16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("liveSyncNavyBlue16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap liveSyncStatus
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("liveSyncStatus", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap liveUploadListNavyBlue16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("liveUploadListNavyBlue16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap liveUploadListNavyBlue32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("liveUploadListNavyBlue32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap liveUploadNavyBlue16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("liveUploadNavyBlue16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap locDatePersianRed16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("locDatePersianRed16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap locDateTropBlue16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("locDateTropBlue16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap nifAddUserGuacGreen32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("nifAddUserGuacGreen32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap nifAddUserPersianRed32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("nifAddUserPersianRed32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap nifAddUserTropBlue32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("nifAddUserTropBlue32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap nifDownloadPersianRed16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("nifDownloadPersianRed16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap nifEraseTropBlue32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("nifEraseTropBlue32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap nifSearchPersianRed32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("nifSearchPersianRed32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap nifSearchTropBlue32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("nifSearchTropBlue32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap nifUpdateGuacGreen32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("nifUpdateGuacGreen32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap nifUpdatePersianRed32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("nifUpdatePersianRed32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap nifUpdateTropBlue32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("nifUpdateTropBlue32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap nifUploadPersianRed16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("nifUploadPersianRed16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap save_16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("save_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap splash_about
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("splash_about", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap splash_inrx_grey
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("splash_inrx_grey", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap splash_inrx_red
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("splash_inrx_red", resourceCulture); }
        }
    }
}
