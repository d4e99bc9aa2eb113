using DevExpress.XtraEditors;
using GymNote.Class;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GymNote.Forms
{
    /// <summary>
    /// Main window: one tab per root page, one box per group and one button per screen the user
    /// may show. Closing it stops the watchers and ends the program.
    /// </summary>
    public class Frm_Main : XtraForm
    {
        /// <summary>
        /// Screens whose form needs a constructor argument.
        /// </summary>
        static readonly Dictionary<string, Func<Form>> ArgForms = new Dictionary<string, Func<Form>>
        {
            { "Frm_Customer", () => new Frm_CustomerAndVendors(true) },
            { "Frm_Vendor", () => new Frm_CustomerAndVendors(false) },
            { "Frm_ShowCustomers", () => new Frm_CustomerAndVendorsList(true) },
            { "Frm_ShowVendors", () => new Frm_CustomerAndVendorsList(false) },
            { "Frm_PurchaseInvoicesList", () => new Frm_InvoicesList(Lists.InvoiceType.Purchase) },
            { "Frm_PurchaseReturnList", () => new Frm_InvoicesList(Lists.InvoiceType.PurchaseReturn) },
            { "Frm_SellInvoicesList", () => new Frm_InvoicesList(Lists.InvoiceType.Sales) },
            { "Frm_SellReturnList", () => new Frm_InvoicesList(Lists.InvoiceType.SalesReturn) },
        };

        public TabControl Pages;

        public Frm_Main()
        {
            Name = "Frm_Main";
            Text = "GymNote";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(1000, 600);
            Pages = new TabControl() { Dock = DockStyle.Fill, RightToLeftLayout = true };
            Controls.Add(Pages);

            List<ScreenProfiles> screens = Session.ScreenAccs.Where(x => x.CanShow).OrderBy(x => x.ScreenID).ToList();
            foreach (ScreenProfiles page in screens.Where(x => x.Parent == null))
            {
                TabPage tab = new TabPage(page.ScreenText) { Name = page.ScreenName };
                FlowLayoutPanel groups = new FlowLayoutPanel() { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft, AutoScroll = true };
                foreach (ScreenProfiles grp in screens.Where(x => x.Parent == page))
                {
                    FlowLayoutPanel buttons = new FlowLayoutPanel() { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft, WrapContents = false };
                    foreach (ScreenProfiles btn in screens.Where(x => x.Parent == grp && x.typ == "Button" && CanOpen(x.ScreenName)))
                        buttons.Controls.Add(MakeButton(btn));
                    if (buttons.Controls.Count == 0) continue;
                    GroupBox box = new GroupBox() { Text = grp.ScreenText, Height = 130 };
                    box.Controls.Add(buttons);
                    box.Width = buttons.Controls.Count * 96 + 12;
                    groups.Controls.Add(box);
                }
                if (groups.Controls.Count == 0) continue;
                tab.Controls.Add(groups);
                Pages.TabPages.Add(tab);
            }

            FormClosed += (s, e) =>
            {
                DB_Watcher.Stop();
                Application.Exit();
            };
        }

        static bool CanOpen(string screenName)
        {
            return ArgForms.ContainsKey(screenName) || FormType(screenName) != null;
        }

        static Type FormType(string name)
        {
            return Assembly.GetExecutingAssembly().GetTypes().FirstOrDefault(t => t.Name == name
                && typeof(Form).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null);
        }

        Button MakeButton(ScreenProfiles scr)
        {
            Button b = new Button()
            {
                Name = scr.ScreenName,
                Text = scr.ScreenText,
                Size = new Size(90, 90),
                TextImageRelation = TextImageRelation.ImageAboveText
            };
            string icon = Path.Combine(Application.StartupPath, "Images", scr.BIcon ?? "");
            if (File.Exists(icon))
                b.Image = Image.FromFile(icon);
            b.Click += (s, e) =>
            {
                Func<Form> make;
                if (ArgForms.TryGetValue(scr.ScreenName, out make))
                    new Commands().FormOpen(make(), false, scr.ScreenName);
                else
                    new Commands().openform(scr.ScreenName, "Show", "Single");
            };
            return b;
        }
    }
}
