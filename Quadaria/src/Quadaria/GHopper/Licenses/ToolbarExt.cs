/*
 * Fluent extensions for building and managing WinForms menu items on the Grasshopper toolbar, most
 * returning the same item so calls can chain. Every AddDropDowns overload funnels into the plain
 * AddRange one, optionally hooking a DropDownOpened handler and then widening the submenu through
 * MinSubMenuWidth. The AddDropDownsIf variants apply them only when their condition is true.
 * Lookup helpers filter child or sibling menu items by name prefix, and the radio-style checking
 * and bulk enabling build on them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Quadaria.GHopper.Licenses {

// Things surrounding the Grasshopper Toolbar:

public static class ToolbarExt
{
  /// <summary>
  /// Returns a click handler; a url starting with "/" is taken relative to the quadaria3d.com site,
  /// anything else is opened as given through the shell.
  /// </summary>
  public static EventHandler WebFollower(string url) =>
    (sender, e) => Process.Start(
      new ProcessStartInfo {
         FileName = url.StartsWith("/") ? $"https://quadaria3d.com{url}" : url,
                                            UseShellExecute = true });

  /// <summary>
  /// Items are added before widening, because MinSubMenuWidth returns early while HasDropDownItems
  /// is false.
  /// </summary>
  public static ToolStripMenuItem AddDropDowns(
      this ToolStripMenuItem to, int minWidth, params ToolStripItem[] subs) =>
    AddDropDowns(to, subs).MinSubMenuWidth(minWidth);

  public static ToolStripMenuItem AddDropDowns(
      this ToolStripMenuItem to, EventHandler eh, int minWidth, 
      params ToolStripItem[] subs) =>
    AddDropDowns(to, eh, subs).MinSubMenuWidth(minWidth);

  public static ToolStripMenuItem AddDropDowns(
    this ToolStripMenuItem to, EventHandler eh, params ToolStripItem[] subs)
  {
    AddDropDowns(to, subs);
    // A null handler only skips the subscription, and the items are still added.
    if ( eh != null) 
      to.DropDownOpened += eh;
    return to;
  }

  public static ToolStripMenuItem AddDropDowns(
    this ToolStripMenuItem to, params ToolStripItem[] subs)
  { 
    to.DropDownItems.AddRange(subs); 
    return to;
  }
  
  // set left bounding box edge for submenus if wider
  public static ToolStripMenuItem MinSubMenuWidth(
    this ToolStripMenuItem to, int aWidth) {
    // Empty submenus and negative widths leave the item untouched, while a width of zero still
    // sets MinimumSize.
    if( !to.HasDropDownItems || aWidth < 0)
      return to;
    var tsdd = to.DropDown;
    // The width is read before MinimumSize changes, so the comparison below uses the dropdown's
    // current width.
    int maxWidth = tsdd.Width;
    tsdd.MinimumSize = new System.Drawing.Size(aWidth, to.Height);
    // For example, with a 150-wide dropdown and aWidth 200, each narrower menu item becomes 199
    // wide and a 220-wide item stays 220. Separators and other non-menu items are not touched.
    if ( aWidth > maxWidth)
      foreach ( var item in to.DropDownItems.OfType<ToolStripMenuItem>()) {
        // AutoSize is turned off so the Width assigned below is kept instead of being recomputed
        // from the item's content.
        item.AutoSize = false;
        // -1 to fit perfectly inside the bounding dropdown
        // but don't shrink items if they are wider themselves
        item.Width = Math.Max(item.Width, aWidth - 1);
      }
    return to;
  }

  public static ToolStripMenuItem AddDropDownsIf(
    this ToolStripMenuItem to, bool cond, 
    EventHandler eh, int minWidth, params ToolStripItem[] subs) =>
    cond ? AddDropDowns(to, eh, minWidth, subs) : to;

  public static ToolStripMenuItem AddDropDownsIf(
    this ToolStripMenuItem to, bool cond, 
    EventHandler eh, params ToolStripItem[] subs) =>
    cond ? AddDropDowns(to, eh, subs) : to;

  public static ToolStripMenuItem AddDropDownsIf(
    this ToolStripMenuItem to, bool cond, int minWidth, 
    params ToolStripItem[] subs) =>
    cond ? AddDropDowns(to, minWidth, subs) : to;

  public static ToolStripMenuItem AddDropDownsIf(
    this ToolStripMenuItem to, bool cond, params ToolStripItem[] subs) =>
    cond ? AddDropDowns(to, subs) : to;

  public static ToolStripMenuItem AddClicks(
              this ToolStripMenuItem to, params EventHandler[] clicks) 
  {
    foreach ( EventHandler click in clicks)
      to.Click += click;  
    return to; 
  }

  public static ToolStripMenuItem AddWeblink(
              this ToolStripMenuItem to, string url)
  {
    to.Click += WebFollower(url);
    // The arrow glyph in the shortcut-key column marks the entry as a web link.
    to.ShortcutKeyDisplayString = "🡕"; 
    return to;  
  }

  public static IEnumerable<ToolStripMenuItem> GetChildItems(
    this ToolStrip item, string keyStartsWith = null)
  {
    // A null strip or Items collection gives an empty sequence instead of throwing, and only
    // ToolStripMenuItem entries are kept.
    IEnumerable<ToolStripMenuItem> query = item?.Items?.OfType<
      ToolStripMenuItem>();
    if ( query == null) 
      return Enumerable.Empty<ToolStripMenuItem>();
    if ( keyStartsWith != null)
      query = query.Where(i => i.Name?.StartsWith(keyStartsWith) ?? false );
    return query;
  }

  public static IEnumerable<ToolStripMenuItem> GetChildItems(
    this ToolStripMenuItem item, string keyStartsWith = null) =>
    GetChildItems(item.DropDown, keyStartsWith);

  public static IEnumerable<ToolStripMenuItem> GetSiblingItems(
    this ToolStripMenuItem item, bool inclSelf = false, string keyStartsWith = null)
  {
    // An item whose drop-down is not shown has no current parent: its owner holds its siblings.
    var query = (item?.GetCurrentParent() ?? item?.Owner).GetChildItems(keyStartsWith);
    // The query is lazy, so the self-exclusion and prefix filter run again on each enumeration.
    if ( inclSelf == false)
      query = query.Where(i => i != item );
    return query;
  }
  
  public static void PressLikeRadioButton(this ToolStripMenuItem item)
  {
    // Every other menu item on the same strip is unchecked, whatever its name, before this one is
    // checked.
    foreach (var sibling in item.GetSiblingItems())
      sibling.Checked = false;
    item.Checked = true;
  }

  public static void EnableMenuItem(
    this ToolStripMenuItem mi, bool state, string keyStartsWith = null)
  {
    // Without a prefix only this item changes. With a prefix, every sibling whose Name starts with
    // it gets the state, this item too if its name matches.
    IEnumerable<ToolStripMenuItem> items = keyStartsWith == null ?
      new [] {mi} : mi.AsTSMItem().GetSiblingItems(true, keyStartsWith);
    foreach (var item in items)
      item.Enabled = state;
  }

  public static void ReplaceAppendix(this ToolStripMenuItem mi, string val)
  {
    if ( mi == null) return;
    // Everything from the first colon on is dropped. For example, "Mode: Fast" with val "Slow"
    // becomes "Mode: Slow", and "Mode" with no colon also becomes "Mode: Slow".
    string prefix = Regex.Replace(mi.Text, @":.*$", string.Empty);
    mi.Text = prefix + ": " + val;
  }
  
  /// <summary>
  /// This is a direct cast, so a non-menu object throws InvalidCastException and null stays null.
  /// </summary>
  internal static ToolStripMenuItem AsTSMItem(this object item) => 
    (ToolStripMenuItem) item;

}
}
