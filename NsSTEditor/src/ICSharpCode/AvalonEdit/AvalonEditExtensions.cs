/*
 * Finds the identifier around a text position in an AvalonEdit document, treating letters, digits,
 * '_' and '.' as word characters so dotted chains like "a.b" come back whole. Each method walks
 * left from the start offset to the first non-word character, then steps forward one and gathers
 * characters rightward. The caret variant also accepts a caret sitting just after a word. The
 * mouse variant stops at the first dot past the hovered segment.
 */
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Utils;
using ICSharpCode.AvalonEdit.CodeCompletion;

namespace ICSharpCode.AvalonEdit
{
    /// <summary>
    /// AvalonEditExtensions
    /// </summary>
    public static class AvalonEditExtensions
    {        
        /// <summary>
        /// 获得光标下的单词
        /// </summary>
        /// <param name="document"></param>
        /// <param name="offset"></param>
        public static string GetWordUnderCaret(this TextDocument document, int offset)
        {
            // The empty keyword is what every early exit returns.
            string keyword = string.Empty;

            if (document.TextLength == 0)
            {
                return keyword;
            }

            // A caret at TextLength (after the last character) keeps '\0', which counts as a
            // non-word character, so the character before it is examined instead.
            char chOfMouseOffset = '\0';
            if (offset < document.TextLength)
            {
                chOfMouseOffset = document.GetCharAt(offset);
            }

            if (offset > 0 && !char.IsLetterOrDigit(chOfMouseOffset))
            {
                // 如果当前位置不是标志符 或者不是 '.' 则返回空
                char beforeCharOfMouseOffset = document.GetCharAt(offset - 1);
                // A caret right after a word steps back into it; e.g. "foo.bar baz" at offset 7
                // (the space) moves to 6 and later yields "foo.bar".
                if (char.IsLetterOrDigit(beforeCharOfMouseOffset) || beforeCharOfMouseOffset == '_' || beforeCharOfMouseOffset == '.')
                {
                    offset = offset - 1;
                }
                else if (!char.IsLetterOrDigit(chOfMouseOffset) && chOfMouseOffset != '_')
                {
                    // Reached only when neither the caret character nor the one before it belongs
                    // to a word, except that a '_' at the caret still goes on.
                    return keyword;
                }
            }

            // 查找前面的单词
            chOfMouseOffset = document.GetCharAt(offset);
            // Stops on the first non-word character or at -1, leaving offset one before the word's
            // start.
            while (char.IsLetterOrDigit(chOfMouseOffset) || chOfMouseOffset == '_' || chOfMouseOffset == '.')
            {
                offset--;
                if (offset < 0)
                {
                    break;
                }
                chOfMouseOffset = document.GetCharAt(offset);
            }

            // 查找后面的单词
            offset++;
            // After the increment offset points at the word's first character.
            if (offset >= document.TextLength)
            {
                return keyword;
            }
            chOfMouseOffset = document.GetCharAt(offset);
            while (char.IsLetterOrDigit(chOfMouseOffset) || chOfMouseOffset == '_' || chOfMouseOffset == '.')
            {
                keyword += chOfMouseOffset.ToString();
                offset++;
                if (offset >= document.TextLength)
                {
                    break;
                }
                chOfMouseOffset = document.GetCharAt(offset);
            }

            return keyword;
        }

        /// <summary>
        /// 获得鼠标下单词
        /// </summary>
        public static string GetWordUnderMouse(this TextDocument document, TextViewPosition position)
        {
            string keyword = string.Empty;

            int line = position.Line;
            int column = position.Column;
            // Line and column are converted to an absolute offset, which can equal TextLength past
            // the last character.
            int mouseOffset = document.GetOffset(line, column);

            if (mouseOffset >= document.TextLength)
            {
                return string.Empty;
            }

            char chOfMouseOffset = document.GetCharAt(mouseOffset);
            // Unlike the caret variant, only a letter, digit or '_' directly under the mouse
            // starts a lookup.
            if (!char.IsLetterOrDigit(chOfMouseOffset) && chOfMouseOffset != '_')
            {
                return string.Empty;
            }

            // Counts the dots left of the hovered character; the rightward pass may include that
            // many dots, so the result ends with the hovered segment.
            int leftBound = 0;
            while (char.IsLetterOrDigit(chOfMouseOffset) || chOfMouseOffset == '_' || chOfMouseOffset == '.')
            {
                if ('.' == chOfMouseOffset)
                {
                    leftBound += 1;
                }
                mouseOffset -= 1;
                if (mouseOffset < 0)
                {
                    break;
                }
                chOfMouseOffset = document.GetCharAt(mouseOffset);
            }

            mouseOffset++;
            chOfMouseOffset = document.GetCharAt(mouseOffset);
            while (char.IsLetterOrDigit(chOfMouseOffset) || chOfMouseOffset == '_' || chOfMouseOffset == '.')
            {
                if ('.' == chOfMouseOffset)
                {
                    // Once the dots seen on the left are used up, the next dot ends the word; e.g.
                    // "a.b.c" hovered on 'b' gives leftBound 1 and returns "a.b".
                    if (0 == leftBound)
                    {
                        break;
                    }
                    leftBound -= 1;
                }

                keyword += chOfMouseOffset.ToString();
                mouseOffset++;
                if (mouseOffset >= document.TextLength)
                {
                    break;
                }
                chOfMouseOffset = document.GetCharAt(mouseOffset);
            }
            return keyword;
        }
    }
}
