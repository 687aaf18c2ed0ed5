using System;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

namespace ControlBinder.Windows
{
    /// <summary>
    /// Keeps to one open window per form type by searching Application.OpenForms before showing
    /// anything.
    /// </summary>
    public static class FormOpener
    {
        /// <summary>
        /// This method will open the form for the object passed..it will set the Mdiparent and Start position of 
        /// the form object and will open the form if already form of this form type is not open.
        /// </summary>
        public static void OpenForm(Form formObject, Type FormType, Form MDIObject)
        {
            try
            {
                //Check is for type is already open if no then set mdi parent and show it.
                //if yes then bring that form to front.

                if (IsFormAlreadyOpen(FormType) == null)
                {
                    // MdiParent is set before Show so that the window opens inside the MDI frame
                    // and not as a separate top-level window.
                    formObject.MdiParent = MDIObject;
                    formObject.StartPosition = FormStartPosition.CenterScreen;
                    formObject.Show();
                }
                else
                {
                    // When a window of this type is already open, the new formObject is never
                    // shown, and only the existing window is brought to the front.
                    FormOpener.IsFormAlreadyOpen(FormType).BringToFront();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This method will open the mdi form from string name. It will check the form is open or not if not then open it
        /// </summary>
        public static void OpenForm(String formObject, Form MDIObject, Assembly asmb)
        {
            try
            {

                // GetTypes loads every type in the assembly, so a type that fails to load throws
                // ReflectionTypeLoadException here, even for unrelated forms.
                Type[] ty = asmb.GetTypes();
                // The name must be namespace-qualified. When the lookup fails, type is null and
                // the later CreateInstance call throws.
                Type type = asmb.GetType(formObject);
                if (IsFormAlreadyOpen(type) == null)
                {
                    // The form needs a public parameterless constructor.
                    object obj = Activator.CreateInstance(type);
                    Form f1 = (Form)obj;
                    f1.MdiParent = MDIObject;
                    f1.StartPosition = FormStartPosition.CenterScreen;
                    f1.Show();
                }
                else
                {
                    FormOpener.IsFormAlreadyOpen(type).BringToFront();
                }
            }
            catch (ReflectionTypeLoadException reflectionFormLoadException)
            {
                // Each loader exception is written to the log because the outer message alone does
                // not say which type failed to load.
                foreach (Exception ex2 in reflectionFormLoadException.LoaderExceptions)
                {
                    LogFileWriter.updateLogFile(ex2.Message);
                }
                throw reflectionFormLoadException;
            }
            catch (Exception ex)
            {
                LogFileWriter.updateLogFile(ex.Source);
                LogFileWriter.updateLogFile(ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// Opens the form without an MDI parent and keeps whatever start position it already has.
        /// </summary>
        public static void OpenForm(Form formObject, Type FormType)
        {
            try
            {
                if (IsFormAlreadyOpen(FormType) == null)
                {                    
                    formObject.Show();
                }
                else
                {
                    FormOpener.IsFormAlreadyOpen(FormType).BringToFront();
                }
            }
            catch
            {
                throw;
            }
        }

        public static void OpenFormDialog(Form formObject, Type FormType)
        {
            try
            {
                if (IsFormAlreadyOpen(FormType) == null)
                {
                    // ShowDialog blocks until the dialog closes. When a form of this type is
                    // already open, nothing happens and the caller gets no signal.
                    formObject.ShowDialog();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Matches the exact runtime type, so an open form of a derived type does not count.
        /// Returns the first match, or null when none is open.
        /// </summary>
        public static Form IsFormAlreadyOpen(Type FormType)
        {
            foreach (Form OpenForm in Application.OpenForms)
            {

                if (OpenForm.GetType() == FormType)
                    return OpenForm;
            }

            return null;
        }
    }
}
