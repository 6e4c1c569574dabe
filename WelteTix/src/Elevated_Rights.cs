using System;
using System.Security.Principal;

namespace WelteTix
{
    public class Elevated_Rights
    {
        private Boolean _level;

        public Boolean Level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// The check runs once here. Level keeps that result until Elevate is called again.
        /// </summary>
        public Elevated_Rights()
        {
            Elevate();
        }

        /// <summary>
        /// On NT 6 and later, Level is true only when the current identity is in the built-in
        /// Administrators role.
        /// </summary>
        public void Elevate()
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);

            // If the platform is not WinNT or predates UAC, no elevation is required.
            if ((Environment.OSVersion.Platform != PlatformID.Win32NT) || (Environment.OSVersion.Version.Major < 6))
            {
                // Non-NT systems and NT versions below 6 are treated as already having the needed
                // rights.
                _level = true;
                return;
            }


            // If passed a null Windows Identity, release with failure
            if (identity == null)
            {
                _level = false;
                return;
            }

            //Test for administrator privileges
            if (principal.IsInRole(WindowsBuiltInRole.Administrator) == false)
            {
                _level = false;
                return;
            }

            //All good if we got here
            _level = true;
        }
    }
}
