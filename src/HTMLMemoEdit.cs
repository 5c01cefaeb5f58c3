/*
 * Edits a small HTML fragment in a rich-text box and converts between the two. SetHTML runs a
 * character state machine over the markup and keeps a list of open tag names, which AddText turns
 * into font style, bullets or numbering, and indent. GetHTML scans the box one character at a time
 * and writes tags back wherever the style or the list depth changes. List depth is kept only in
 * each paragraph's indent, in steps of UL_INDENT, so FixSelectedList works out numbers and spacing
 * again for a whole list block after each edit, toggle or indent change. Paragraph numbering and
 * spacing are set through SendMessage with a PARAFORMAT2 structure, and each scan saves and then
 * restores the user's selection.
 */
using System.Linq;
using System.Runtime.InteropServices;

namespace ReqViewAddin;

public partial class HTMLMemoEdit : Form
{
    /// <summary>
    /// Values are written into PARAFORMAT2.wNumbering; None turns numbering off for the paragraph.
    /// </summary>
    private enum AdvRichTextBulletType
    {
        None   = 0x0,	// No numbers
        Normal = 0x1,	// Normal custom bullet/number
        Number = 0x2,	// {1, 2, 3, …}
        LowerCaseLetter = 0x3,	// {a, b, c, …}
        UpperCaseLetter = 0x4,  // {A, B, C, …}
        LowerCaseRoman = 0x5,	// {i, ii, iii, …}
        UpperCaseRoman = 0x6	// {I, II, III, …}
    }

    /// <summary>
    /// Values are written into PARAFORMAT2.wNumberingStyle; NewNumber is combined with a style so
    /// that a paragraph restarts at the given start number.
    /// </summary>
    private enum AdvRichTextBulletStyle
    {
        RightParenthesis = 0x000,
        DoubleParenthesis = 0x100,
        Period = 0x200,
        Plain = 0x300,
        NoNumber = 0x400,
        NewNumber = 0x8000,
    }

    /// <summary>
    /// Indent per list level; indent divided by this gives the depth, so an indent of 60 is level 2
    /// and 0 means the paragraph is not in a list.
    /// </summary>
    private const int UL_INDENT = 30;
    /// <summary>
    /// Space before the first item and after the last item of a list block, scaled in
    /// SetSelectionSpacing (15 becomes 216).
    /// </summary>
    private const int UL_SPACING = 15;
    /// <summary>
    /// Mask bits for PARAFORMAT2.dwMask; the control only reads the fields whose bits are set.
    /// </summary>
    private const uint PFM_STARTINDENT = 0x00000001;
    private const uint PFM_RIGHTINDENT = 0x00000002;
    private const uint PFM_OFFSET = 0x00000004;
    private const uint PFM_ALIGNMENT = 0x00000008;
    private const uint PFM_TABSTOPS = 0x00000010;
    private const uint PFM_NUMBERING = 0x00000020;
    private const uint PFM_SPACEBEFORE = 0x00000040;
    private const uint PFM_SPACEAFTER = 0x00000080;
    private const uint PFM_LINESPACING = 0x00000100;
    private const uint PFM_BORDER = 0x00000800;
    private const uint PFM_NUMBERINGSTYLE = 0x00002000;
    private const uint PFM_NUMBERINGTAB = 0x00004000;
    private const uint PFM_NUMBERINGSTART = 0x00008000;

    /// <summary>
    /// States of the SetHTML parser: plain text, inside an opening tag, inside a closing tag, and
    /// inside an entity.
    /// </summary>
    private enum State
    {
        TagStart,
        TagEnd,
        Text,
        Character,
    }

    /// <summary>
    /// Passes a PARAFORMAT2 by reference to the rich-text control; SetSelectionNumbering and
    /// SetSelectionSpacing both go through this call.
    /// </summary>
    [DllImport("user32", CharSet = CharSet.Auto)]
    static extern IntPtr SendMessage(HandleRef hWnd, int msg, int wParam, [In, Out, MarshalAs(UnmanagedType.LPStruct)] PARAFORMAT2 lParam);

    /// <summary>
    /// Sequential layout, so the field order and the field sizes must match the native structure
    /// exactly; moving or retyping a field shifts every field after it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    class PARAFORMAT2
    {
        public int cbSize;
        public int dwMask;
        public short wNumbering;
        public short wReserved;
        public int dxStartIndent;
        public int dxRightIndent;
        public int dxOffset;
        public short wAlignment;
        public short cTabCount;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public int[] rgxTabs;
        public int dySpaceBefore;
        public int dySpaceAfter;
        public int dyLineSpacing;
        public short sStyle;
        public byte bLineSpacingRule;
        public byte bOutlineLevel;
        public short wShadingWeight;
        public short wShadingStyle;
        public short wNumberingStart;
        public short wNumberingStyle;
        public short wNumberingTab;
        public short wBorderSpace;
        public short wBorderWidth;
        public short wBorders;

        public PARAFORMAT2()
        {
            // The receiving control reads cbSize to learn which structure it was given, so each
            // new instance fills it with its marshalled size.
            this.cbSize = Marshal.SizeOf(typeof(PARAFORMAT2));
        }

    };
    public HTMLMemoEdit()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Replaces the box content with the parsed HTML and uses tagName as the window title. Example:
    /// "&lt;b&gt;x&lt;/b&gt;y" appends "x" in bold and then "y" in regular style.
    /// </summary>
    public void SetHTML(string tagName, string html)
    {
        this.Text = tagName;
        richTextBox1.Clear();
        var s = "";
        var entity = "";
        List<string> format = new();
        var state = State.Text;

        // The text gathered so far (s) is flushed with the tag list in force at that moment, so
        // each run of text takes the formatting of the tags open around it.
        foreach (char ch in html)
        {
            switch (state)
            {
                case State.Text:
                    if (ch == '<')
                    {
                        AddText(s, format);
                        state = State.TagStart;
                        s = "";
                    }
                    else if (ch == '&')
                    {
                        // Text gathered before the entity stays in s; the decoded character is
                        // added to it when the ';' arrives.
                        state = State.Character;
                        entity = "&";
                    }
                    else
                    {
                        s += ch;
                    }
                    break;
                case State.Character:
                    entity += ch;
                    if (ch == ';')
                    {
                        s += CharFromCode(entity);
                        state = State.Text;
                    }
                    break;
                case State.TagStart:
                    // A '/' counts as a closing tag only as the first character after '<'.
                    if (ch == '/' && s == "")
                    {
                        state = State.TagEnd;
                    }
                    else if (ch == '>')
                    {
                        BeginFormat(format, s);
                        state = State.Text;
                        s = "";
                    }
                    else s += ch;
                    break;
                case State.TagEnd:
                    if (ch == '>')
                    {
                        EndFormat(format, s);
                        state = State.Text;
                        s = "";
                    }
                    else if (ch != '/') s += ch;
                    break;

            }
        }
        // Only in the Text state is leftover text appended; text caught inside an unfinished tag
        // or entity is left out.
        if (state == State.Text) AddText(s, format);
    }

    /// <summary>
    /// Maps the named entities to characters; any other entity becomes the empty string and is
    /// dropped. &amp;nbsp; gives a plain space.
    /// </summary>
    private string CharFromCode(string str)
    {
        if (str == "&nbsp;") return " ";
        else if (str == "&amp;") return "&";
        else if (str == "&lt;") return "<";
        else if (str == "&gt;") return ">";
        else if (str == "&quot;") return "\"";
        else if (str == "&apos;") return "'";
        else return "";
    }

    /// <summary>
    /// Inverse of CharFromCode for the five characters GetHTML must escape; a plain space is
    /// written as is.
    /// </summary>
    private string EscapeChar(char c)
    {
        if (c == '&') return "&amp;";
        else if (c == '<') return "&lt;";
        else if (c == '>') return "&gt;";
        else if (c == '"') return "&quot;";
        else if (c == '\'') return "&apos;";
        else return $"{c}";
    }

    /// <summary>
    /// Receives the whole tag text. br and li only move to a new line and are not kept on the list;
    /// list tags also start a new line before they open. Any other tag, known or not, is kept until
    /// its closing tag.
    /// </summary>
    private void BeginFormat(List<string> format, string str)
    {
        if (str == "br")
        {
            richTextBox1.AppendText("\n");
            return;
        }
        else if (str == "li")
        {
            if (!richTextBox1.Text.EndsWith("\n")) richTextBox1.AppendText("\n");
            return;
        }
        else if (str == "ul" || str == "ol")
        {
            if (!richTextBox1.Text.EndsWith("\n")) richTextBox1.AppendText("\n");
            format.Add(str);
            return;
        }
        format.Add(str);
    }

    private void EndFormat(List<string> format, string str)
    {
        // Removes the most recently opened tag with the same name; a closing tag that was never
        // opened does nothing.
        var i = format.LastIndexOf(str);
        if (i < 0) return;
        format.RemoveAt(i);
        if (str == "ul" || str == "ol")
        {
            // Only when no list of this kind remains open does the text leave the list: a new
            // unindented, unbulleted line starts, and FixSelectedList then numbers the block above
            // it and gives its last item space after.
            if (format.IndexOf(str) < 0)
            {
                richTextBox1.AppendText("\n");
                richTextBox1.SelectionIndent = 0;
                richTextBox1.SelectionBullet = false;
                FixSelectedList(true);
            }
        }
    }

    /// <summary>
    /// Sets the formatting of the insertion point and then appends, so the new text takes that
    /// formatting. Example: the list ["ul","ol","b"] gives bold text numbered at level 2 with
    /// indent 60.
    /// </summary>
    private void AddText(string str, List<string> format)
    {
        if (str == "") return;

        var fstyle = 0;
        // A style counts as soon as its tag is anywhere on the list, so nesting order does not
        // matter.
        if (format.IndexOf("b") >= 0) fstyle |= (int)FontStyle.Bold;
        if (format.IndexOf("u") >= 0) fstyle |= (int)FontStyle.Underline;
        if (format.IndexOf("em") >= 0 || format.IndexOf("i") >= 0) fstyle |= (int)FontStyle.Italic;
        var font = richTextBox1.SelectionFont;
        // A new Font is only created when the style differs from the current one.
        if ((int)font.Style != fstyle)
        {
            richTextBox1.SelectionFont = new Font(font.FontFamily, font.Size, (FontStyle)fstyle);
        }

        var level = 0;
        var fmt = "";
        // The innermost list tag picks bullets or numbers, and every open list tag adds one level.
        foreach (var f in format)
        {
            if (f == "ul" || f == "ol")
            {
                fmt = f;
                level++;
            }
        }
        if (fmt == "ul")
        {
            richTextBox1.SelectionBullet = true;
            richTextBox1.SelectionIndent = level * UL_INDENT;
        }
        else if (fmt == "ol")
        {
            SetSelectionNumbering(AdvRichTextBulletType.Number, AdvRichTextBulletStyle.Period);
            richTextBox1.SelectionIndent = level * UL_INDENT;
        }
        else
        {
            richTextBox1.SelectionIndent = 0;
        }

        richTextBox1.AppendText(str);
    }

    /// <summary>
    /// Walks up from the caret's line to the first line of its indented block, then down through
    /// the block, setting each item's number, type and spacing by depth. Example: indents 30, 30,
    /// 60, 30 give 1, 2, 1, 3. When fixAdjacent is true and the caret line is not indented, the
    /// lines before and after it are fixed instead, with fixAdjacent false so that this does not
    /// recurse further.
    /// </summary>
    private void FixSelectedList(bool fixAdjacent = true)
    {
        var index = richTextBox1.SelectionStart;
        var length = richTextBox1.SelectionLength;
        var font = richTextBox1.SelectionFont;
        // Works from the start of the current line because paragraph properties are read from the
        // position of the caret.
        var charIndex = richTextBox1.GetFirstCharIndexOfCurrentLine();
        var lineIndex = richTextBox1.GetLineFromCharIndex(charIndex);
        var lineCharIndex = richTextBox1.GetFirstCharIndexFromLine(lineIndex);
        richTextBox1.Select(lineCharIndex, 0);
        // A line outside a list loses its list spacing; its neighbours may be the end or the start
        // of a block that needs fixing.
        if (richTextBox1.SelectionIndent == 0)
        {
            SetSelectionSpacing(0, 0);
            if (fixAdjacent && lineIndex > 0)
            {
                lineCharIndex = richTextBox1.GetFirstCharIndexFromLine(lineIndex - 1);
                richTextBox1.Select(lineCharIndex, 0);
                FixSelectedList(false);
            }
            if (fixAdjacent && richTextBox1.Text.IndexOf('\n', charIndex) >= 0)
            {
                lineCharIndex = richTextBox1.Text.IndexOf('\n', charIndex) + 1;
                richTextBox1.Select(lineCharIndex, 0);
                FixSelectedList(false);
            }
            richTextBox1.Select(index, length);
            if (length == 0) richTextBox1.SelectionFont = font;
            return;
        }

        // ntype comes from the caret line's bullet flag; lines above at the same indent are set to
        // that type until a line with a lower indent is passed.
        var curr = richTextBox1.SelectionIndent;
        var ntype = richTextBox1.SelectionBullet ? AdvRichTextBulletType.Normal : AdvRichTextBulletType.Number;
        while (lineIndex > 0)
        {
            lineCharIndex = richTextBox1.GetFirstCharIndexFromLine(lineIndex - 1);
            richTextBox1.Select(lineCharIndex, 0);
            if (richTextBox1.SelectionIndent == 0) break;
            lineIndex--;

            if (richTextBox1.SelectionIndent == curr)
            {
                SetSelectionNumbering(ntype, AdvRichTextBulletStyle.Period);
            }
            else if (richTextBox1.SelectionIndent < curr)
            {
                // After this, no indent can equal or be below curr, so the loop only keeps
                // climbing to find the first line of the block.
                curr = -1; // stop at first node with lower level
            }
        }
        // levels holds the running item number at each depth and types the bullet type fixed by
        // the first item at each depth; both grow and shrink as the depth changes.
        var levels = new List<int>();
        var types = new List<AdvRichTextBulletType>();
        var item = lineIndex;
        for (var i = lineIndex; i <= richTextBox1.GetLineFromCharIndex(richTextBox1.TextLength); i++)
        {
            var prevCount = levels.Count;
            lineCharIndex = richTextBox1.GetFirstCharIndexFromLine(i);
            // A wrapped display line goes on with the item above it and is no item of its own.
            if (lineCharIndex > 0 && richTextBox1.Text[lineCharIndex - 1] != '\n') continue;
            richTextBox1.Select(lineCharIndex, 0);
            var curCount = richTextBox1.SelectionIndent / UL_INDENT;
            // The block ends at the first unindented line: the last item seen gets space after,
            // and also space before if it is the first item of the block.
            if (curCount == 0)
            {
                i = item;
                lineCharIndex = richTextBox1.GetFirstCharIndexFromLine(i);
                richTextBox1.Select(lineCharIndex, 0);
                SetSelectionSpacing(i == lineIndex ? UL_SPACING : 0, UL_SPACING);
                break;
            }
            else if (curCount > prevCount)
            {
                // Going deeper opens new levels that each start at 1, with their type set from the
                // first item at that depth.
                for (var j = prevCount; j < curCount; j++)
                {
                    levels.Add(1);
                    types.Add(AdvRichTextBulletType.None);
                }
            }
            else if (curCount < prevCount)
            {
                // Going up closes the deeper levels and goes on counting at the level returned to.
                for (var j = prevCount; j > curCount; j--)
                {
                    levels.RemoveAt(levels.Count - 1);
                    types.RemoveAt(types.Count - 1);
                }
                levels[levels.Count - 1]++;
            }
            else levels[levels.Count - 1]++;
            SetSelectionSpacing(i == lineIndex ? UL_SPACING : 0, 0);
            if (types.Last() == AdvRichTextBulletType.None)
                types[types.Count - 1] = richTextBox1.SelectionBullet ? AdvRichTextBulletType.Normal : AdvRichTextBulletType.Number;
            // Each item is given an explicit start number with NewNumber, so the numbers stay
            // correct when the item is not next to earlier items at the same depth.
            SetSelectionNumbering(types.Last(), AdvRichTextBulletStyle.NewNumber | AdvRichTextBulletStyle.Period, levels.Last());
            item = i;
        }

        richTextBox1.Select(index, length);
        if (length == 0) richTextBox1.SelectionFont = font;
    }

    /// <summary>
    /// Returns "" for an empty box. Selecting each character in turn gives its font, indent and
    /// bullet; list depth is the indent divided by UL_INDENT. Example: "a\nb" with no indent gives
    /// "a&lt;br&gt;b", and "a\n\nb" gives "a&lt;br&gt;&lt;br&gt;b".
    /// </summary>
    public string GetHTML()
    {
        if (richTextBox1.Text == "") return "";
        var index = richTextBox1.SelectionStart;
        var length = richTextBox1.SelectionLength;
        var font = richTextBox1.SelectionFont;

        var html = "";
        var style = 0;
        var next = false;
        var fmt = new List<string>();
        for (var i = 0; i < richTextBox1.Text.Length; i++)
        {
            if (richTextBox1.Text[i] == '\n')
            {
                // A newline marks that the next character starts a new item or line. When one is
                // already pending, the empty line between them is written.
                if (next) html += "<br>";
                next = true;
                continue;
            }

            richTextBox1.Select(i, 1);

            var fstyle = (int)richTextBox1.SelectionFont.Style;
            // Each style is compared with the previous character, and its open or close tag is
            // written only where it changes.
            if ((fstyle & (int)FontStyle.Bold) > 0 && (style & (int)FontStyle.Bold) == 0)
            {
                html += "<b>";
            }
            else if ((fstyle & (int)FontStyle.Bold) == 0 && (style & (int)FontStyle.Bold) > 0)
            {
                html += "</b>";
            }
            if ((fstyle & (int)FontStyle.Italic) > 0 && (style & (int)FontStyle.Italic) == 0)
            {
                html += "<em>";
            }
            else if ((fstyle & (int)FontStyle.Italic) == 0 && (style & (int)FontStyle.Italic) > 0)
            {
                html += "</em>";
            }
            if ((fstyle & (int)FontStyle.Underline) > 0 && (style & (int)FontStyle.Underline) == 0)
            {
                html += "<u>";
            }
            else if ((fstyle & (int)FontStyle.Underline) == 0 && (style & (int)FontStyle.Underline) > 0)
            {
                html += "</u>";
            }

            var curr = fmt.Count;
            var ul = richTextBox1.SelectionBullet;
            var ncurr = richTextBox1.SelectionIndent / UL_INDENT;
            // On a deeper level, one list tag is opened per level, using the current character's
            // bullet flag, and a new item is started.
            if (ncurr > curr)
            {
                for (var j = curr; j < ncurr; j++)
                {
                    fmt.Add(ul ? "ul" : "ol");
                    html += $"<{fmt.Last()}>";
                }
                html += "<li>";
                next = false;
            }
            else if (ncurr < curr)
            {
                // On a shallower level, the inner lists are closed; inside a remaining list the
                // character starts a new item.
                for (var j = curr; j > ncurr; j--)
                {
                    var type = fmt.Last();
                    fmt.RemoveAt(fmt.Count - 1);
                    html += $"</{type}>";
                }
                if (ncurr > 0) html += "<li>";
                next = false;
            }

            // A pending newline with no change of depth becomes a new item inside a list and a
            // line break outside one.
            if (next)
            {
                next = false;
                if (ncurr > 0) html += "<li>";
                else html += "<br>";
            }

            style = fstyle;
            html += EscapeChar(richTextBox1.Text[i]);
        }
        // Closes the styles and lists still open, innermost list first, so that the output ends
        // with every tag closed.
        if ((style & (int)FontStyle.Bold) > 0) html += "</b>";
        if ((style & (int)FontStyle.Italic) > 0) html += "</em>";
        if ((style & (int)FontStyle.Underline) > 0) html += "</u>";

        for (var j = fmt.Count - 1; j >= 0; j--)
        {
            var type = fmt[j];
            html += $"</{type}>";
        }

        richTextBox1.Select(index, length);
        // With an empty selection, the typing font from before the scan is put back, since the
        // character-by-character selection changed it.
        if (length == 0) richTextBox1.SelectionFont = font;

        return html;
    }

    /// <summary>
    /// Keeps the toolbar in step with the caret. SelectionFont is null when the selection spans
    /// several fonts, and is then treated as regular.
    /// </summary>
    private void SelectionChanged(object sender, EventArgs e)
    {
        var fstyle = (int)(richTextBox1.SelectionFont?.Style ?? FontStyle.Regular);
        var nlevel = richTextBox1.SelectionIndent;
        var ul = richTextBox1.SelectionBullet;

        buttonBold.Checked = (fstyle & (int)FontStyle.Bold) > 0;
        buttonItalic.Checked = (fstyle & (int)FontStyle.Italic) > 0;
        buttonUl.Checked = (nlevel > 0 && ul == true);
        buttonOl.Checked = (nlevel > 0 && ul == false);
    }

    /// <summary>
    /// With CheckOnClick, Checked already holds the new state when this runs; ProcessCmdKey flips
    /// it itself before calling here.
    /// </summary>
    private void ButtonClicked(object sender, EventArgs e)
    {
        if (sender == buttonUl)
        {
            // Turning the bullet on gives level 1 if the line was not indented; turning it off
            // also removes the indent, so the line leaves the list.
            richTextBox1.SelectionBullet = buttonUl.Checked;
            if (buttonUl.Checked == false)
            {
                richTextBox1.SelectionIndent = 0;
            }
            else if (richTextBox1.SelectionIndent == 0)
            {
                richTextBox1.SelectionIndent = UL_INDENT;
            }
            FixSelectedList();
        }
        else if (sender == buttonOl)
        {
            if (buttonOl.Checked == false)
            {
                richTextBox1.SelectionBullet = false;
                richTextBox1.SelectionIndent = 0;
            }
            else
            {
                SetSelectionNumbering(AdvRichTextBulletType.Number, AdvRichTextBulletStyle.Period);
                if (richTextBox1.SelectionIndent == 0) richTextBox1.SelectionIndent = UL_INDENT;
            }
            FixSelectedList();
        }
        else
        {
            // fst holds the style bits to add and fsc the bits to remove; Clear Formatting removes
            // bold, italic and underline.
            var fst = 0;
            var fsc = 0;
            if (sender == buttonBold)
            {
                if (buttonBold.Checked) fst = (int)FontStyle.Bold;
                else fsc = (int)FontStyle.Bold;
            }
            else if (sender == buttonItalic)
            {
                if (buttonItalic.Checked) fst = (int)FontStyle.Italic;
                else fsc = (int)FontStyle.Italic;
            }
            else if (sender == buttonClearFormat)
            {
                fsc = (int)(FontStyle.Bold | FontStyle.Italic | FontStyle.Underline);
            }

            var index = richTextBox1.SelectionStart;
            var length = richTextBox1.SelectionLength;

            // Works one character at a time so that each keeps its other style bits; with an empty
            // selection it runs once and sets only the typing font.
            for (var i = index; i < index + (length > 0 ? length : 1); i++)
            {
                richTextBox1.Select(i, length > 0 ? 1 : 0);
                var font = richTextBox1.SelectionFont;
                var fstyle = (int)font.Style;
                fstyle &= ~fsc;
                fstyle |= fst;
                if (fstyle != (int)font.Style)
                {
                    richTextBox1.SelectionFont = new Font(font.FontFamily, font.Size, (FontStyle)fstyle);
                }
            }
            richTextBox1.Select(index, length);
        }

        SelectionChanged(sender, e);
    }


    /// <summary>
    /// Deferred with BeginInvoke so that FixSelectedList runs after the typed character, for
    /// example a new line, is in the text.
    /// </summary>
    private void richTextBox1_KeyPress(object sender, KeyPressEventArgs e)
    {
        BeginInvoke(new Action(() => FixSelectedList()));
    }

    private void FormShown(object sender, EventArgs e)
    {
        richTextBox1.Focus();
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        if (keyData == (Keys.Control | Keys.A))
        {
            // Select all for Richtext..
            richTextBox1.SelectAll();
            return true;
        }
        else if (keyData == (Keys.Control | Keys.B))
        {
            buttonBold.Checked = !buttonBold.Checked;
            ButtonClicked(buttonBold, null);
            return true;
        }
        else if (keyData == (Keys.Control | Keys.I))
        {
            buttonItalic.Checked = !buttonItalic.Checked;
            ButtonClicked(buttonItalic, null);
            return true;
        }
        else if (keyData == (Keys.Control | Keys.D1))
        {
            buttonOl.Checked = !buttonOl.Checked;
            ButtonClicked(buttonOl, null);
            return true;
        }
        else if (keyData == (Keys.Control | Keys.D8))
        {
            buttonUl.Checked = !buttonUl.Checked;
            ButtonClicked(buttonUl, null);
            return true;
        }
        else if (keyData == Keys.Tab || keyData == (Keys.Shift | Keys.Tab))
        {
            // Tab and Shift+Tab move a list item one level in or out; going out to level 0 removes
            // the bullet. The key is consumed either way, so outside a list it inserts nothing.
            var back = (keyData & Keys.Shift) != 0;
            var ncurr = richTextBox1.SelectionIndent / UL_INDENT;
            if (ncurr > 0)
            {
                if (back) ncurr--;
                else if (!back) ncurr++;
                richTextBox1.SelectionIndent = ncurr * UL_INDENT;
                if (ncurr == 0) richTextBox1.SelectionBullet = false;
                FixSelectedList();
                SelectionChanged(null, null);
            }
            return true;
        }
        return base.ProcessCmdKey(ref msg, keyData);
    }

    /// <summary>
    /// Sets numbering on the selected paragraphs; only the numbering fields named in the mask are
    /// changed. numStart is cast to short.
    /// </summary>
    private void SetSelectionNumbering(AdvRichTextBulletType type, AdvRichTextBulletStyle style, int numStart = 1)
    {
        PARAFORMAT2 fmt = new PARAFORMAT2();
        fmt.dwMask = (int)(PFM_NUMBERING | PFM_NUMBERINGTAB | PFM_NUMBERINGSTART | PFM_NUMBERINGSTYLE);
        if (type == AdvRichTextBulletType.None)
        {
            fmt.dxOffset = 0;
            fmt.wNumbering = 0;
        }
        else
        {
            fmt.dxOffset = 0;
            fmt.wNumbering = (short)type;
            fmt.wNumberingStyle = (short)style;
            fmt.wNumberingStart = (short)numStart;
            fmt.wNumberingTab = 200;
        }
        SendMessage(new HandleRef(richTextBox1, richTextBox1.Handle), 1095, 0, fmt);
    }

    private void SetSelectionSpacing(int before, int after)
    {
        PARAFORMAT2 fmt = new PARAFORMAT2();
        fmt.dwMask = (int)(PFM_SPACEBEFORE | PFM_SPACEAFTER);
        // Spacing is scaled by 14.4, so UL_SPACING of 15 becomes 216.
        fmt.dySpaceBefore = (int)(before * 14.4);
        fmt.dySpaceAfter = (int)(after * 14.4);
        SendMessage(new HandleRef(richTextBox1, richTextBox1.Handle), 1095, 0, fmt);
    }


}
