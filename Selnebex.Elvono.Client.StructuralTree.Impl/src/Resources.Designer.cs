#pragma warning disable 1591

namespace Selnebex.Elvono.Client.StructuralTree.Impl {
    
    
    /// <summary>
    ///   A strongly-typed resource class for looking up localized resources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Selnebex.Elvono.Client.StructuralTree.Impl.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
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
        
        internal static System.Drawing.Bitmap binary_field_16_dis {
            get {
                object obj = ResourceManager.GetObject("binary_field_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap binary_field_16_hot {
            get {
                object obj = ResourceManager.GetObject("binary_field_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap binary_field_16_normal {
            get {
                object obj = ResourceManager.GetObject("binary_field_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap binary_field_ok_16_dis {
            get {
                object obj = ResourceManager.GetObject("binary_field_ok_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap binary_field_ok_16_hot {
            get {
                object obj = ResourceManager.GetObject("binary_field_ok_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap binary_field_ok_16_normal {
            get {
                object obj = ResourceManager.GetObject("binary_field_ok_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap binary_field_reload_16_dis {
            get {
                object obj = ResourceManager.GetObject("binary_field_reload_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap binary_field_reload_16_hot {
            get {
                object obj = ResourceManager.GetObject("binary_field_reload_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap binary_field_reload_16_normal {
            get {
                object obj = ResourceManager.GetObject("binary_field_reload_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap binary_field_remove_16_dis {
            get {
                object obj = ResourceManager.GetObject("binary_field_remove_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap binary_field_remove_16_hot {
            get {
                object obj = ResourceManager.GetObject("binary_field_remove_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap binary_field_remove_16_normal {
            get {
                object obj = ResourceManager.GetObject("binary_field_remove_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap binary_field_save_16_dis {
            get {
                object obj = ResourceManager.GetObject("binary_field_save_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap binary_field_save_16_hot {
            get {
                object obj = ResourceManager.GetObject("binary_field_save_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap binary_field_save_16_normal {
            get {
                object obj = ResourceManager.GetObject("binary_field_save_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap binary_field_write_16_dis {
            get {
                object obj = ResourceManager.GetObject("binary_field_write_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap binary_field_write_16_hot {
            get {
                object obj = ResourceManager.GetObject("binary_field_write_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap binary_field_write_16_normal {
            get {
                object obj = ResourceManager.GetObject("binary_field_write_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap boolean_field_16_dis {
            get {
                object obj = ResourceManager.GetObject("boolean_field_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap boolean_field_16_hot {
            get {
                object obj = ResourceManager.GetObject("boolean_field_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap boolean_field_16_normal {
            get {
                object obj = ResourceManager.GetObject("boolean_field_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap boolean_field_ok_16_dis {
            get {
                object obj = ResourceManager.GetObject("boolean_field_ok_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap boolean_field_ok_16_hot {
            get {
                object obj = ResourceManager.GetObject("boolean_field_ok_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap boolean_field_ok_16_normal {
            get {
                object obj = ResourceManager.GetObject("boolean_field_ok_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap boolean_field_reload_16_dis {
            get {
                object obj = ResourceManager.GetObject("boolean_field_reload_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap boolean_field_reload_16_hot {
            get {
                object obj = ResourceManager.GetObject("boolean_field_reload_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap boolean_field_reload_16_normal {
            get {
                object obj = ResourceManager.GetObject("boolean_field_reload_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap boolean_field_remove_16_dis {
            get {
                object obj = ResourceManager.GetObject("boolean_field_remove_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap boolean_field_remove_16_hot {
            get {
                object obj = ResourceManager.GetObject("boolean_field_remove_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap boolean_field_remove_16_normal {
            get {
                object obj = ResourceManager.GetObject("boolean_field_remove_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap boolean_field_save_16_dis {
            get {
                object obj = ResourceManager.GetObject("boolean_field_save_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap boolean_field_save_16_hot {
            get {
                object obj = ResourceManager.GetObject("boolean_field_save_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap boolean_field_save_16_normal {
            get {
                object obj = ResourceManager.GetObject("boolean_field_save_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap boolean_field_write_16_dis {
            get {
                object obj = ResourceManager.GetObject("boolean_field_write_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap boolean_field_write_16_hot {
            get {
                object obj = ResourceManager.GetObject("boolean_field_write_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap boolean_field_write_16_normal {
            get {
                object obj = ResourceManager.GetObject("boolean_field_write_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap column_16_dis {
            get {
                object obj = ResourceManager.GetObject("column_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap column_16_hot {
            get {
                object obj = ResourceManager.GetObject("column_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap column_16_normal {
            get {
                object obj = ResourceManager.GetObject("column_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap date_field_16_dis {
            get {
                object obj = ResourceManager.GetObject("date_field_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap date_field_16_hot {
            get {
                object obj = ResourceManager.GetObject("date_field_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap date_field_16_normal {
            get {
                object obj = ResourceManager.GetObject("date_field_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap date_field_ok_16_dis {
            get {
                object obj = ResourceManager.GetObject("date_field_ok_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap date_field_ok_16_hot {
            get {
                object obj = ResourceManager.GetObject("date_field_ok_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap date_field_ok_16_normal {
            get {
                object obj = ResourceManager.GetObject("date_field_ok_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap date_field_reload_16_dis {
            get {
                object obj = ResourceManager.GetObject("date_field_reload_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap date_field_reload_16_hot {
            get {
                object obj = ResourceManager.GetObject("date_field_reload_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap date_field_reload_16_normal {
            get {
                object obj = ResourceManager.GetObject("date_field_reload_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap date_field_remove_16_dis {
            get {
                object obj = ResourceManager.GetObject("date_field_remove_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap date_field_remove_16_hot {
            get {
                object obj = ResourceManager.GetObject("date_field_remove_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap date_field_remove_16_normal {
            get {
                object obj = ResourceManager.GetObject("date_field_remove_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap date_field_save_16_dis {
            get {
                object obj = ResourceManager.GetObject("date_field_save_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap date_field_save_16_hot {
            get {
                object obj = ResourceManager.GetObject("date_field_save_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap date_field_save_16_normal {
            get {
                object obj = ResourceManager.GetObject("date_field_save_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap date_field_write_16_dis {
            get {
                object obj = ResourceManager.GetObject("date_field_write_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap date_field_write_16_hot {
            get {
                object obj = ResourceManager.GetObject("date_field_write_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap date_field_write_16_normal {
            get {
                object obj = ResourceManager.GetObject("date_field_write_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap foreign_key_16_dis {
            get {
                object obj = ResourceManager.GetObject("foreign_key_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap foreign_key_16_hot {
            get {
                object obj = ResourceManager.GetObject("foreign_key_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap foreign_key_16_normal {
            get {
                object obj = ResourceManager.GetObject("foreign_key_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap foreign_key_ok_16_dis {
            get {
                object obj = ResourceManager.GetObject("foreign_key_ok_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap foreign_key_ok_16_hot {
            get {
                object obj = ResourceManager.GetObject("foreign_key_ok_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap foreign_key_ok_16_normal {
            get {
                object obj = ResourceManager.GetObject("foreign_key_ok_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap foreign_key_reload_16_dis {
            get {
                object obj = ResourceManager.GetObject("foreign_key_reload_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap foreign_key_reload_16_hot {
            get {
                object obj = ResourceManager.GetObject("foreign_key_reload_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap foreign_key_reload_16_normal {
            get {
                object obj = ResourceManager.GetObject("foreign_key_reload_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap foreign_key_remove_16_dis {
            get {
                object obj = ResourceManager.GetObject("foreign_key_remove_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap foreign_key_remove_16_hot {
            get {
                object obj = ResourceManager.GetObject("foreign_key_remove_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap foreign_key_remove_16_normal {
            get {
                object obj = ResourceManager.GetObject("foreign_key_remove_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap foreign_key_save_16_dis {
            get {
                object obj = ResourceManager.GetObject("foreign_key_save_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap foreign_key_save_16_hot {
            get {
                object obj = ResourceManager.GetObject("foreign_key_save_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap foreign_key_save_16_normal {
            get {
                object obj = ResourceManager.GetObject("foreign_key_save_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap foreign_key_write_16_dis {
            get {
                object obj = ResourceManager.GetObject("foreign_key_write_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap foreign_key_write_16_hot {
            get {
                object obj = ResourceManager.GetObject("foreign_key_write_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap foreign_key_write_16_normal {
            get {
                object obj = ResourceManager.GetObject("foreign_key_write_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap image_field_16_dis {
            get {
                object obj = ResourceManager.GetObject("image_field_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap image_field_16_hot {
            get {
                object obj = ResourceManager.GetObject("image_field_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap image_field_16_normal {
            get {
                object obj = ResourceManager.GetObject("image_field_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap image_field_ok_16_dis {
            get {
                object obj = ResourceManager.GetObject("image_field_ok_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap image_field_ok_16_hot {
            get {
                object obj = ResourceManager.GetObject("image_field_ok_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap image_field_ok_16_normal {
            get {
                object obj = ResourceManager.GetObject("image_field_ok_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap image_field_reload_16_dis {
            get {
                object obj = ResourceManager.GetObject("image_field_reload_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap image_field_reload_16_hot {
            get {
                object obj = ResourceManager.GetObject("image_field_reload_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap image_field_reload_16_normal {
            get {
                object obj = ResourceManager.GetObject("image_field_reload_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap image_field_remove_16_dis {
            get {
                object obj = ResourceManager.GetObject("image_field_remove_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap image_field_remove_16_hot {
            get {
                object obj = ResourceManager.GetObject("image_field_remove_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap image_field_remove_16_normal {
            get {
                object obj = ResourceManager.GetObject("image_field_remove_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap image_field_save_16_dis {
            get {
                object obj = ResourceManager.GetObject("image_field_save_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap image_field_save_16_hot {
            get {
                object obj = ResourceManager.GetObject("image_field_save_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap image_field_save_16_normal {
            get {
                object obj = ResourceManager.GetObject("image_field_save_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap image_field_write_16_dis {
            get {
                object obj = ResourceManager.GetObject("image_field_write_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap image_field_write_16_hot {
            get {
                object obj = ResourceManager.GetObject("image_field_write_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap image_field_write_16_normal {
            get {
                object obj = ResourceManager.GetObject("image_field_write_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap key_primary_16_dis {
            get {
                object obj = ResourceManager.GetObject("key_primary_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap key_primary_16_hot {
            get {
                object obj = ResourceManager.GetObject("key_primary_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap key_primary_16_normal {
            get {
                object obj = ResourceManager.GetObject("key_primary_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap key_primary_ok_16_dis {
            get {
                object obj = ResourceManager.GetObject("key_primary_ok_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap key_primary_ok_16_hot {
            get {
                object obj = ResourceManager.GetObject("key_primary_ok_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap key_primary_ok_16_normal {
            get {
                object obj = ResourceManager.GetObject("key_primary_ok_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap key_primary_reload_16_dis {
            get {
                object obj = ResourceManager.GetObject("key_primary_reload_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap key_primary_reload_16_hot {
            get {
                object obj = ResourceManager.GetObject("key_primary_reload_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap key_primary_reload_16_normal {
            get {
                object obj = ResourceManager.GetObject("key_primary_reload_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap key_primary_remove_16_dis {
            get {
                object obj = ResourceManager.GetObject("key_primary_remove_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap key_primary_remove_16_hot {
            get {
                object obj = ResourceManager.GetObject("key_primary_remove_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap key_primary_remove_16_normal {
            get {
                object obj = ResourceManager.GetObject("key_primary_remove_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap key_primary_save_16_dis {
            get {
                object obj = ResourceManager.GetObject("key_primary_save_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap key_primary_save_16_hot {
            get {
                object obj = ResourceManager.GetObject("key_primary_save_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap key_primary_save_16_normal {
            get {
                object obj = ResourceManager.GetObject("key_primary_save_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap key_primary_write_16_dis {
            get {
                object obj = ResourceManager.GetObject("key_primary_write_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap key_primary_write_16_hot {
            get {
                object obj = ResourceManager.GetObject("key_primary_write_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap key_primary_write_16_normal {
            get {
                object obj = ResourceManager.GetObject("key_primary_write_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap numeric_field_16_dis {
            get {
                object obj = ResourceManager.GetObject("numeric_field_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap numeric_field_16_normal {
            get {
                object obj = ResourceManager.GetObject("numeric_field_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap numeric_field_ok_16_dis {
            get {
                object obj = ResourceManager.GetObject("numeric_field_ok_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap numeric_field_ok_16_normal {
            get {
                object obj = ResourceManager.GetObject("numeric_field_ok_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap numeric_field_reload_16_dis {
            get {
                object obj = ResourceManager.GetObject("numeric_field_reload_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap numeric_field_reload_16_normal {
            get {
                object obj = ResourceManager.GetObject("numeric_field_reload_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap numeric_field_remove_16_dis {
            get {
                object obj = ResourceManager.GetObject("numeric_field_remove_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap numeric_field_remove_16_normal {
            get {
                object obj = ResourceManager.GetObject("numeric_field_remove_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap numeric_field_save_16_dis {
            get {
                object obj = ResourceManager.GetObject("numeric_field_save_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap numeric_field_save_16_normal {
            get {
                object obj = ResourceManager.GetObject("numeric_field_save_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap numeric_field_write_16_dis {
            get {
                object obj = ResourceManager.GetObject("numeric_field_write_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap numeric_field_write_16_normal {
            get {
                object obj = ResourceManager.GetObject("numeric_field_write_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap objects_16_dis {
            get {
                object obj = ResourceManager.GetObject("objects_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap objects_16_hot {
            get {
                object obj = ResourceManager.GetObject("objects_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap objects_16_normal {
            get {
                object obj = ResourceManager.GetObject("objects_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap objects_ok_16_dis {
            get {
                object obj = ResourceManager.GetObject("objects_ok_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap objects_ok_16_hot {
            get {
                object obj = ResourceManager.GetObject("objects_ok_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap objects_ok_16_normal {
            get {
                object obj = ResourceManager.GetObject("objects_ok_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap objects_reload_16_dis {
            get {
                object obj = ResourceManager.GetObject("objects_reload_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap objects_reload_16_hot {
            get {
                object obj = ResourceManager.GetObject("objects_reload_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap objects_reload_16_normal {
            get {
                object obj = ResourceManager.GetObject("objects_reload_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap objects_remove_16_dis {
            get {
                object obj = ResourceManager.GetObject("objects_remove_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap objects_remove_16_hot {
            get {
                object obj = ResourceManager.GetObject("objects_remove_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap objects_remove_16_normal {
            get {
                object obj = ResourceManager.GetObject("objects_remove_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap objects_save_16_dis {
            get {
                object obj = ResourceManager.GetObject("objects_save_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap objects_save_16_hot {
            get {
                object obj = ResourceManager.GetObject("objects_save_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap objects_save_16_normal {
            get {
                object obj = ResourceManager.GetObject("objects_save_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap objects_write_16_dis {
            get {
                object obj = ResourceManager.GetObject("objects_write_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap objects_write_16_hot {
            get {
                object obj = ResourceManager.GetObject("objects_write_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap objects_write_16_normal {
            get {
                object obj = ResourceManager.GetObject("objects_write_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap primary_key_16_dis {
            get {
                object obj = ResourceManager.GetObject("primary_key_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap primary_key_16_hot {
            get {
                object obj = ResourceManager.GetObject("primary_key_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap primary_key_16_normal {
            get {
                object obj = ResourceManager.GetObject("primary_key_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap primary_key_ok_16_dis {
            get {
                object obj = ResourceManager.GetObject("primary_key_ok_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap primary_key_ok_16_hot {
            get {
                object obj = ResourceManager.GetObject("primary_key_ok_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap primary_key_ok_16_normal {
            get {
                object obj = ResourceManager.GetObject("primary_key_ok_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap primary_key_reload_16_dis {
            get {
                object obj = ResourceManager.GetObject("primary_key_reload_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap primary_key_reload_16_hot {
            get {
                object obj = ResourceManager.GetObject("primary_key_reload_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap primary_key_reload_16_normal {
            get {
                object obj = ResourceManager.GetObject("primary_key_reload_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap primary_key_remove_16_dis {
            get {
                object obj = ResourceManager.GetObject("primary_key_remove_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap primary_key_remove_16_hot {
            get {
                object obj = ResourceManager.GetObject("primary_key_remove_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap primary_key_remove_16_normal {
            get {
                object obj = ResourceManager.GetObject("primary_key_remove_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap primary_key_save_16_dis {
            get {
                object obj = ResourceManager.GetObject("primary_key_save_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap primary_key_save_16_hot {
            get {
                object obj = ResourceManager.GetObject("primary_key_save_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap primary_key_save_16_normal {
            get {
                object obj = ResourceManager.GetObject("primary_key_save_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap primary_key_write_16_dis {
            get {
                object obj = ResourceManager.GetObject("primary_key_write_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap primary_key_write_16_hot {
            get {
                object obj = ResourceManager.GetObject("primary_key_write_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap primary_key_write_16_normal {
            get {
                object obj = ResourceManager.GetObject("primary_key_write_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap script_16_dis {
            get {
                object obj = ResourceManager.GetObject("script_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap script_16_hot {
            get {
                object obj = ResourceManager.GetObject("script_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap script_16_normal {
            get {
                object obj = ResourceManager.GetObject("script_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap script_ok_16_dis {
            get {
                object obj = ResourceManager.GetObject("script_ok_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap script_ok_16_hot {
            get {
                object obj = ResourceManager.GetObject("script_ok_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap script_ok_16_normal {
            get {
                object obj = ResourceManager.GetObject("script_ok_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap script_reload_16_dis {
            get {
                object obj = ResourceManager.GetObject("script_reload_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap script_reload_16_hot {
            get {
                object obj = ResourceManager.GetObject("script_reload_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap script_reload_16_normal {
            get {
                object obj = ResourceManager.GetObject("script_reload_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap script_remove_16_dis {
            get {
                object obj = ResourceManager.GetObject("script_remove_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap script_remove_16_hot {
            get {
                object obj = ResourceManager.GetObject("script_remove_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap script_remove_16_normal {
            get {
                object obj = ResourceManager.GetObject("script_remove_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap script_save_16_dis {
            get {
                object obj = ResourceManager.GetObject("script_save_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap script_save_16_hot {
            get {
                object obj = ResourceManager.GetObject("script_save_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap script_save_16_normal {
            get {
                object obj = ResourceManager.GetObject("script_save_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap script_write_16_dis {
            get {
                object obj = ResourceManager.GetObject("script_write_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap script_write_16_hot {
            get {
                object obj = ResourceManager.GetObject("script_write_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap script_write_16_normal {
            get {
                object obj = ResourceManager.GetObject("script_write_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sql_query_16_dis {
            get {
                object obj = ResourceManager.GetObject("sql_query_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sql_query_16_hot {
            get {
                object obj = ResourceManager.GetObject("sql_query_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sql_query_16_normal {
            get {
                object obj = ResourceManager.GetObject("sql_query_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sql_query_ok_16_dis {
            get {
                object obj = ResourceManager.GetObject("sql_query_ok_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sql_query_ok_16_hot {
            get {
                object obj = ResourceManager.GetObject("sql_query_ok_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sql_query_ok_16_normal {
            get {
                object obj = ResourceManager.GetObject("sql_query_ok_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sql_query_reload_16_dis {
            get {
                object obj = ResourceManager.GetObject("sql_query_reload_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sql_query_reload_16_hot {
            get {
                object obj = ResourceManager.GetObject("sql_query_reload_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sql_query_reload_16_normal {
            get {
                object obj = ResourceManager.GetObject("sql_query_reload_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sql_query_remove_16_dis {
            get {
                object obj = ResourceManager.GetObject("sql_query_remove_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sql_query_remove_16_hot {
            get {
                object obj = ResourceManager.GetObject("sql_query_remove_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sql_query_remove_16_normal {
            get {
                object obj = ResourceManager.GetObject("sql_query_remove_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sql_query_save_16_dis {
            get {
                object obj = ResourceManager.GetObject("sql_query_save_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sql_query_save_16_hot {
            get {
                object obj = ResourceManager.GetObject("sql_query_save_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sql_query_save_16_normal {
            get {
                object obj = ResourceManager.GetObject("sql_query_save_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sql_query_write_16_dis {
            get {
                object obj = ResourceManager.GetObject("sql_query_write_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sql_query_write_16_hot {
            get {
                object obj = ResourceManager.GetObject("sql_query_write_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap sql_query_write_16_normal {
            get {
                object obj = ResourceManager.GetObject("sql_query_write_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap table_16_dis {
            get {
                object obj = ResourceManager.GetObject("table_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap table_16_hot {
            get {
                object obj = ResourceManager.GetObject("table_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap table_16_normal {
            get {
                object obj = ResourceManager.GetObject("table_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap table_ok_16_dis {
            get {
                object obj = ResourceManager.GetObject("table_ok_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap table_ok_16_hot {
            get {
                object obj = ResourceManager.GetObject("table_ok_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap table_ok_16_normal {
            get {
                object obj = ResourceManager.GetObject("table_ok_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap table_reload_16_hot {
            get {
                object obj = ResourceManager.GetObject("table_reload_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap table_reload_16_normal {
            get {
                object obj = ResourceManager.GetObject("table_reload_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap table_remove_16_dis {
            get {
                object obj = ResourceManager.GetObject("table_remove_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap table_remove_16_hot {
            get {
                object obj = ResourceManager.GetObject("table_remove_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap table_remove_16_normal {
            get {
                object obj = ResourceManager.GetObject("table_remove_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap table_save_16_dis {
            get {
                object obj = ResourceManager.GetObject("table_save_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap table_save_16_hot {
            get {
                object obj = ResourceManager.GetObject("table_save_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap table_save_16_normal {
            get {
                object obj = ResourceManager.GetObject("table_save_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap table_write_16_dis {
            get {
                object obj = ResourceManager.GetObject("table_write_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap table_write_16_hot {
            get {
                object obj = ResourceManager.GetObject("table_write_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap table_write_16_normal {
            get {
                object obj = ResourceManager.GetObject("table_write_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap text_field_16_hot {
            get {
                object obj = ResourceManager.GetObject("text_field_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap text_field_16_normal {
            get {
                object obj = ResourceManager.GetObject("text_field_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap text_field_ok_16_hot {
            get {
                object obj = ResourceManager.GetObject("text_field_ok_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap text_field_ok_16_normal {
            get {
                object obj = ResourceManager.GetObject("text_field_ok_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap text_field_reload_16_hot {
            get {
                object obj = ResourceManager.GetObject("text_field_reload_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap text_field_reload_16_normal {
            get {
                object obj = ResourceManager.GetObject("text_field_reload_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap text_field_remove_16_hot {
            get {
                object obj = ResourceManager.GetObject("text_field_remove_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap text_field_remove_16_normal {
            get {
                object obj = ResourceManager.GetObject("text_field_remove_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap text_field_save_16_hot {
            get {
                object obj = ResourceManager.GetObject("text_field_save_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap text_field_save_16_normal {
            get {
                object obj = ResourceManager.GetObject("text_field_save_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap text_field_write_16_hot {
            get {
                object obj = ResourceManager.GetObject("text_field_write_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap text_field_write_16_normal {
            get {
                object obj = ResourceManager.GetObject("text_field_write_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap views_16_dis {
            get {
                object obj = ResourceManager.GetObject("views_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap views_16_hot {
            get {
                object obj = ResourceManager.GetObject("views_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap views_16_normal {
            get {
                object obj = ResourceManager.GetObject("views_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap views_ok_16_dis {
            get {
                object obj = ResourceManager.GetObject("views_ok_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap views_ok_16_hot {
            get {
                object obj = ResourceManager.GetObject("views_ok_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap views_ok_16_normal {
            get {
                object obj = ResourceManager.GetObject("views_ok_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap views_reload_16_dis {
            get {
                object obj = ResourceManager.GetObject("views_reload_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap views_reload_16_hot {
            get {
                object obj = ResourceManager.GetObject("views_reload_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap views_reload_16_normal {
            get {
                object obj = ResourceManager.GetObject("views_reload_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap views_remove_16_dis {
            get {
                object obj = ResourceManager.GetObject("views_remove_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap views_remove_16_hot {
            get {
                object obj = ResourceManager.GetObject("views_remove_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap views_remove_16_normal {
            get {
                object obj = ResourceManager.GetObject("views_remove_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap views_save_16_dis {
            get {
                object obj = ResourceManager.GetObject("views_save_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap views_save_16_hot {
            get {
                object obj = ResourceManager.GetObject("views_save_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap views_save_16_normal {
            get {
                object obj = ResourceManager.GetObject("views_save_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap views_write_16_dis {
            get {
                object obj = ResourceManager.GetObject("views_write_16_dis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap views_write_16_hot {
            get {
                object obj = ResourceManager.GetObject("views_write_16_hot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap views_write_16_normal {
            get {
                object obj = ResourceManager.GetObject("views_write_16_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
#pragma warning restore 1591
