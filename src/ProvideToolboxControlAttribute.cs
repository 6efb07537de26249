/*
 * Writes and removes a toolbox registration for the assembly that holds the marked class. Register
 * creates the key ToolboxControlsInstaller\<assembly full name> with the tab name as its default
 * value, the code base and, for WPF, a WPFControls flag. Unregister deletes the same key, since
 * both build its name with GetKeyName.
 */
using System;
using Microsoft.VisualStudio.Shell;

namespace CYNOTEC.Controls.JalroTec
{
    /// <summary>
    /// Registers the control's assembly in Visual Studio's toolbox.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class ProvideToolboxControlAttribute : RegistrationAttribute
    {
        private readonly string _name;
        private readonly bool _isWpfControls;

        /// <param name="name">Toolbox tab name</param>
        /// <param name="isWpfControls">True for WPF controls</param>
        public ProvideToolboxControlAttribute(string name, bool isWpfControls)
        {
            _name = name;
            _isWpfControls = isWpfControls;
        }

        public override void Register(RegistrationContext context)
        {
            // The using block closes the key after its values are set.
            using (Key key = context.CreateKey(GetKeyName(context)))
            {
                key.SetValue(string.Empty, _name);
                key.SetValue("Codebase", context.CodeBase);
                if (_isWpfControls)
                {
                    key.SetValue("WPFControls", "1");
                }
            }
        }

        public override void Unregister(RegistrationContext context)
        {
            context.RemoveKey(GetKeyName(context));
        }

        private static string GetKeyName(RegistrationContext context)
        {
            // Assembly.FullName includes the version, so a different build of the assembly maps to
            // a different key.
            return @"ToolboxControlsInstaller\" + context.ComponentType.Assembly.FullName;
        }
    }
}
