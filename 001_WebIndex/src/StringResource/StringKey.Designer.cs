namespace WebIndex.StringResource {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringKey {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringKey() {
        }

        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WebIndex.StringResource.StringKey", typeof(StringKey).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   查找类似 Content 的本地化字符串。
        /// </summary>
        internal static string Content {
            get {
                return ResourceManager.GetString("Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 \ 的本地化字符串。
        /// </summary>
        internal static string FileSlash {
            get {
                return ResourceManager.GetString("FileSlash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 MD5CryptoServiceProvider 的本地化字符串。
        /// </summary>
        internal static string HashString {
            get {
                return ResourceManager.GetString("HashString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 {0:X2} 的本地化字符串。
        /// </summary>
        internal static string HXFomat {
            get {
                return ResourceManager.GetString("HXFomat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 InstallTime 的本地化字符串。
        /// </summary>
        internal static string InstallTime {
            get {
                return ResourceManager.GetString("InstallTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Microsoft 的本地化字符串。
        /// </summary>
        internal static string Microsoft {
            get {
                return ResourceManager.GetString("Microsoft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 ProcessorId 的本地化字符串。
        /// </summary>
        internal static string ProcessorId {
            get {
                return ResourceManager.GetString("ProcessorId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 project.pjc 的本地化字符串。
        /// </summary>
        internal static string ProjectCollectionFileName {
            get {
                return ResourceManager.GetString("ProjectCollectionFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 project.pj 的本地化字符串。
        /// </summary>
        internal static string ProjectFileName {
            get {
                return ResourceManager.GetString("ProjectFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 RegisterKey 的本地化字符串。
        /// </summary>
        internal static string RegisterKey {
            get {
                return ResourceManager.GetString("RegisterKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Software 的本地化字符串。
        /// </summary>
        internal static string SoftWare {
            get {
                return ResourceManager.GetString("SoftWare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Title 的本地化字符串。
        /// </summary>
        internal static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 URL 的本地化字符串。
        /// </summary>
        internal static string URL {
            get {
                return ResourceManager.GetString("URL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 WebIndex 的本地化字符串。
        /// </summary>
        internal static string WebIndex {
            get {
                return ResourceManager.GetString("WebIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Win32_Processor 的本地化字符串。
        /// </summary>
        internal static string Win32Processor {
            get {
                return ResourceManager.GetString("Win32Processor", resourceCulture);
            }
        }
    }
}
