/*
 * Drives Main through IMain as the host would, using in-memory repositories and Dialogs.Answer to
 * press buttons in any dialog that opens. The tests cover the menu caption and enabled state, the
 * warnings for links that are not URLs and for tags without settings, the editable and read-only
 * memo editors, and a read-only view disposed before its browser starts.
 */
using EA;
using ReqViewAddin;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static Dialogs;

public class MainTests
{
    private readonly IMain main = new Main();

    private static Repository Open(object selected)
    {
        // Setting Models makes the repository count as having an open project.
        return new Repository { Models = new Collection(), TreeSelectedItem = selected };
    }

    private static Element Linked(string link)
    {
        var element = new Element();
        element.TaggedValues.Add(new TaggedValue { Name = Main.RvUrlAttr, Value = link });
        return element;
    }

    private static Repository Settings(string detail)
    {
        // Models is left null, so these tag-edit cases run with no open project and only a Notes
        // property type whose Detail is the given string.
        var repo = new Repository();
        repo.PropertyTypes.Add(new PropertyType { Tag = "Notes", Detail = detail });
        return repo;
    }

    private string Item(Repository repo)
    {
        return (string)main.EA_GetMenuItems(repo, "TreeView", "");
    }

    private bool Enabled(Repository repo, string item)
    {
        // enabled starts true, so a false result shows that the add-in cleared it.
        bool enabled = true, isChecked = false;
        main.EA_GetMenuState(repo, "TreeView", "", item, ref enabled, ref isChecked);
        return enabled;
    }

    [Fact]
    public void MenuOffersOpenInRvAtTheTopLevelOnly()
    {
        var repo = Open(null);
        Assert.Equal("Open in ReqView", Item(repo));
        // Passing the caption as the menu name asks for its submenu, and an empty string means
        // there is none.
        Assert.Equal("", main.EA_GetMenuItems(repo, "TreeView", Item(repo)));
    }

    [Fact]
    public void MenuItemIsOnOnlyForASelectionWithALink()
    {
        var item = Item(Open(null));
        Assert.True(Enabled(Open(Linked("https://example.org/doc")), item));
        Assert.True(Enabled(Open(new Package { Element = Linked("https://example.org/doc") }), item));
        // This repository has no Models, so reading them throws, and the item must still come back
        // disabled.
        Assert.False(Enabled(new Repository { TreeSelectedItem = Linked("https://example.org/doc") }, item));
        Assert.False(Enabled(Open(new Element()), item));
        // A package whose Element is null has no tagged values to look up.
        Assert.False(Enabled(Open(new Package()), item));
        Assert.False(Enabled(Open(Linked("https://example.org/doc")), "Other"));
    }

    [Theory]
    [InlineData("reqview/doc.rv")]
    [InlineData("/tmp/doc.rv")]
    public void ClickOnALinkThatIsNoUrlWarnsAndStartsNothing(string link)
    {
        var repo = Open(Linked(link));
        var box = Answer("OK", () => main.EA_MenuClick(repo, "TreeView", "", Item(repo)));
        Assert.Equal("error", box?.Text);
    }

    [Fact]
    public void TagWithoutSettingsWarnsAndKeepsValueAndNotes()
    {
        string value = "v", notes = "<b>n</b>";
        // "Other" has no property type, so the warning appears and both ref strings must come back
        // unchanged.
        var box = Answer("OK", () => main.EA_OnElementTagEdit(Settings("Type=Memo;"), 1, "Other", ref value, ref notes));
        Assert.Equal("error", box?.Text);
        Assert.Equal("v", value);
        Assert.Equal("<b>n</b>", notes);
    }

    [Theory]
    [InlineData("OK", "a &amp; b, more")]
    [InlineData("Cancel", "a &amp; b")]
    public void MemoTagIsEditedInTheEditor(string button, string expected)
    {
        string value = "", notes = "a &amp; b";
        var dialog = Answer(button, () => main.EA_OnElementTagEdit(Settings("Type=Memo;"), 1, "Notes", ref value, ref notes),
            form => All(form).OfType<RichTextBox>().Single().AppendText(", more"));
        Assert.IsType<HTMLMemoEdit>(dialog);
        // The editor must be disposed by the time the tag edit returns.
        Assert.True(dialog.IsDisposed);
        Assert.Equal("<rv-memo>", value);
        Assert.Equal(expected, notes);
    }

    [Fact]
    public void ConstMemoTagIsShownReadOnly()
    {
        string value = "", notes = "<b>bold</b>", page = null;
        var dialog = Answer("OK", () => main.EA_OnElementTagEdit(Settings("Type=Memo;Const"), 1, "Notes", ref value, ref notes),
            form => page = All(form).OfType<TextBox>().Single().Text);
        Assert.IsType<HTMLMemoReadOnly>(dialog);
        Assert.True(dialog.IsDisposed);
        Assert.Equal("Notes", dialog.Text);
        Assert.Equal("<rv-memo-const>", value);
        Assert.Equal("<b>bold</b>", notes);
        // The page text is the string handed to NavigateToString: a style block followed by the
        // notes.
        Assert.StartsWith("<style>body {font-family: \"", page);
        Assert.EndsWith("; font-size: 12px; overflow-x: hidden;  }</style>\n<b>bold</b>", page);
    }

    /// <summary>
    /// Stands for the host's UI thread: records an exception that an async void method posts to it.
    /// </summary>
    private class UiThread : SynchronizationContext
    {
        /// <summary>
        /// Holds the exception from the last posted callback, or null if that callback succeeded or
        /// nothing was posted.
        /// </summary>
        public Exception Thrown;

        public override void Post(SendOrPostCallback callback, object state)
        {
            // Runs the callback at once on the calling thread instead of queueing it, so any
            // exception is captured before the assertion runs.
            Thrown = Record.Exception(() => callback(state));
        }
    }

    [Fact]
    public void ReadOnlyViewClosedBeforeItsBrowserStartsFailsQuietly()
    {
        var memo = new HTMLMemoReadOnly();
        // Disposing first makes EnsureCoreWebView2Async return a task that fails with
        // ObjectDisposedException.
        memo.Dispose();
        var ui = new UiThread();
        var host = SynchronizationContext.Current;
        // The context is swapped only around SetHTML so its continuation is posted to ui, then
        // restored so later tests see the original context.
        SynchronizationContext.SetSynchronizationContext(ui);
        memo.SetHTML("Notes", "<b>bold</b>");
        SynchronizationContext.SetSynchronizationContext(host);
        Assert.Null(ui.Thrown);
    }
}
