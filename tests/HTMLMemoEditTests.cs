/*
 * Tests that SetHTML followed by GetHTML keeps a small set of tags and entities, turns i into em,
 * and drops other markup. They also test that the toolbar bolds, italicises and clears the
 * formatting of the selected text.
 */
using ReqViewAddin;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Dialogs;

public class HTMLMemoEditTests
{
    /// <summary>
    /// Case matters and markup that does not fit is dropped: uppercase B tags vanish, a stray
    /// closing tag or unknown entity is removed, and "a&lt;b" keeps only the text before the
    /// unclosed tag.
    /// </summary>
    [Theory]
    [InlineData("<b>bold</b> <u>under</u> <em>it</em><br>&lt;&amp;&gt; &quot;&apos;", "<b>bold</b> <u>under</u> <em>it</em><br>&lt;&amp;&gt; &quot;&apos;")]
    [InlineData("<i>it</i>", "<em>it</em>")]
    [InlineData("a<br><br>b", "a<br><br>b")]
    [InlineData("a</b>b", "ab")]
    [InlineData("a&unknown;b", "ab")]
    [InlineData("a<b", "a")]
    [InlineData("<B>a</B>", "a")]
    public void SetHtmlThenGetHtml(string html, string expected)
    {
        using var memo = new HTMLMemoEdit();
        memo.SetHTML("Notes", html);
        Assert.Equal(expected, memo.GetHTML());
    }

    [Fact]
    public void ToolbarFormatsTheSelection()
    {
        using var memo = new HTMLMemoEdit();
        memo.SetHTML("Notes", "bold italic plain");
        string formatted = null, cleared = null;
        Answer("Cancel", () => memo.ShowDialog(), form =>
        {
            var box = All(form).OfType<RichTextBox>().Single();
            var tools = All(form).OfType<ToolStrip>().Single().Items;
            // Offsets count plain text, so in "bold italic plain" the range (0, 4) is "bold" and
            // (5, 6) is "italic".
            box.Select(0, 4);
            tools["buttonBold"].PerformClick();
            box.Select(5, 6);
            tools["buttonItalic"].PerformClick();
            // GetHTML is read while the dialog is still open, so it must reflect edits made in the
            // box before Cancel is pressed.
            formatted = memo.GetHTML();
            box.SelectAll();
            tools["buttonClearFormat"].PerformClick();
            cleared = memo.GetHTML();
        });
        Assert.Equal("<b>bold</b> <em>italic</em> plain", formatted);
        Assert.Equal("bold italic plain", cleared);
    }
}
