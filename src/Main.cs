using System.Diagnostics;
using System.Runtime.InteropServices;
using System;
using System.Windows.Forms;

namespace ReqViewAddin
{
    // This is the Guid which will be used in registry to register this COM class
    [GuidAttribute("C37B763A-BB11-4099-815B-CA3204ECED93")]
    [ComVisible(true)]
    public class Main : IMain
    {
        public const string RvUrlAttr = "reqview.url";
        private const string OpenInRv = "Open in ReqView";

        /// <summary>
        /// Interface: EA_Connect
        ///            Called when the SFC is loaded by the host product.
        ///
        /// Makes the plugin available in EA
        /// </summary>
        /// <param name="repo">The EA repository.</param>
        /// <returns>An error string to define negative result.</returns>
        public string EA_Connect(EA.Repository repo)
        {
            return "";
        }

        public void EA_ShowHelp(EA.Repository repo, string Location, string MenuName, string ItemName)
        {
        }

        public object EA_GetMenuItems(EA.Repository repo, string Location, string MenuName)
        {
            if (MenuName == "")
            {
                return OpenInRv;
            }
            return "";
        }


        public void EA_GetMenuState(EA.Repository repo, string Location, string MenuName, string ItemName, ref bool IsEnabled, ref bool IsChecked)
        {
            // Start disabled, so other items and a missing link leave the item off.
            IsEnabled = false;
            if (ItemName != OpenInRv)
            {
                return;
            }

            string rvUrl = GetSelectedRvUrl(repo);
            IsEnabled = rvUrl != "";
        }
        public void EA_MenuClick(EA.Repository repo, string Location, string MenuName, string ItemName)
        {
            if (ItemName == OpenInRv)
            {
                string rvUrl = GetSelectedRvUrl(repo);
                if (rvUrl != "")
                {
                    ShellExec(rvUrl);
                }
            }
        }

        public void EA_OnElementTagEdit(EA.Repository repo, long id, string tagName, ref string tagValue, ref string tagNotes)
        {
            // Look up the settings for the tag using the globals 
            EA.PropertyType settings = null;
            repo.PropertyTypes.Refresh();
            // There is no break, so if several property types share the tag name, the last one
            // wins.
            foreach (EA.PropertyType p in repo.PropertyTypes)
            {
                if (p.Tag == tagName)
                {
                    settings = p;
                }
            }
            if (settings == null)
            {
                MessageBox.Show("Cannot find settings for tagged value '" + tagName + "'", "error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Any Detail containing "Const" makes the notes read-only.
            if (settings.Detail.IndexOf("Const") == -1)
            {
                // Use a flag in tagValue to specify that it is memo edittable
                tagValue = "<rv-memo>";
                // tagValue is set before the dialog opens, so it changes even when the user
                // cancels.
                using HTMLMemoEdit memo = new HTMLMemoEdit();
                memo.SetHTML(tagName, tagNotes);
                if (memo.ShowDialog() == DialogResult.OK)
                {
                    // Notes are replaced only on OK. Cancel keeps the original notes.
                    tagNotes = memo.GetHTML();
                }
            }
            else
            {
                // Use a flag in tagValue to specify that it is memo readonly 
                tagValue = "<rv-memo-const>";
                using HTMLMemoReadOnly memo = new HTMLMemoReadOnly();
                // SetHTML returns before WebView2 is ready. The page appears after the dialog has
                // opened.
                memo.SetHTML(tagName, tagNotes);
                memo.ShowDialog();  // Modal dialog
            }
        }

        /// <summary>
        /// EA_Disconnect is called when the SFC is unloaded by the host.
        /// </summary>
        public void EA_Disconnect()
        {
            // You can do here clean-up stuffs. Just before the SFC is unloaded.
            System.GC.Collect();
            // Waiting lets finalizers release COM wrappers before the host unloads the add-in.
            System.GC.WaitForPendingFinalizers();
        }

        private bool IsProjectOpen(EA.Repository repo)
        {
            try
            {
                // Reading Models throws when no project is open. The discard forces that read.
                _ = repo.Models;
                return true;
            }
            catch
            {
                return false;
            }
        }

        private string GetSelectedRvUrl(EA.Repository repo)
        {
            if (!IsProjectOpen(repo))
            {
                return "";
            }
            EA.Element selectedElement;
            EA.Package selectedPackage;
            object item;
            dynamic rvUrlTag = null;
            switch (repo.GetTreeSelectedItem(out item))
            {
                case EA.ObjectType.otElement:
                    selectedElement = (EA.Element)item;
                    rvUrlTag = selectedElement.TaggedValues.GetByName(RvUrlAttr);
                    break;
                case EA.ObjectType.otPackage:
                    selectedPackage = (EA.Package)item;
                    // A package without a backing element has no tagged values to read.
                    if (selectedPackage.Element == null)
                    {
                        return "";
                    }
                    rvUrlTag = selectedPackage.Element.TaggedValues.GetByName(RvUrlAttr);
                    break;
            }
            // A missing tag, or a selection that is neither an element nor a package, leaves
            // rvUrlTag null and yields "".
            return rvUrlTag == null ? "" : rvUrlTag.Value;
        }

        private void ShellExec(string url)
        {
            // Only absolute URIs that are neither file paths nor UNC shares reach the shell.
            // Anything else, including text that does not parse, only shows a warning.
            if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri) || uri.IsFile || uri.IsUnc)
            {
                MessageBox.Show("The link '" + url + "' is not a valid URL", "error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // With UseShellExecute the default handler for the URI scheme opens the link. Without
            // it, .NET would try to run the string as an executable.
            ProcessStartInfo info = new(uri.AbsoluteUri) { UseShellExecute = true };
            Process.Start(info);
        }
    }
}
