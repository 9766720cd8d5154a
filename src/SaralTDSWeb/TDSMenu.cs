using System;
using System.Web.UI.WebControls;

namespace SaralTDSWeb
{
    /// <summary>
    /// The master page's menu. On Mono, MenuItemCollection.Remove leaves the items after a removed one
    /// with their old index, and a click posts back the index path it rendered, which then names no item
    /// (or another one). Before rendering, the items are added again in order, so each carries its place.
    /// </summary>
    public class TDSMenu : Menu
    {
        /// <summary>
        /// Items are renumbered on every render, so each posted index path matches the order that
        /// was last rendered.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            Renumber(Items);
            base.OnPreRender(e);
        }

        private static void Renumber(MenuItemCollection items)
        {
            // The items are copied out first because Clear drops them from the collection; each
            // one is then added back in the same order, and its children are renumbered too.
            MenuItem[] all = new MenuItem[items.Count];
            items.CopyTo(all, 0);
            items.Clear();
            foreach (MenuItem item in all)
            {
                items.Add(item);
                Renumber(item.ChildItems);
            }
        }
    }
}
