/*
 * Parses script text into a TagDorlebex of pages: load checks the header and passes every later
 * non-blank, non-comment line to addLine. addLine tracks the current page and the reader of its
 * newest tag. A bracketed line opens a page, an indented line adds a property to that reader, and
 * any other line starts a new reader. A reader reaches its page through tagRead only when the next
 * tag, the next page or the end of input arrives.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

public class DorlebexReader
{

    private TagDorlebex tagDorlebex = new TagDorlebex("noname");

    // Error Lines
    private List<string> errlines = new List<string>();
    
    /// <summary>
    /// The page that new tag lines attach to. While it is null, addLine rejects tag lines.
    /// </summary>
    private TagPage lastTagPage;

    private TagReader lastTagReader;

    public const string HEADER = "[[LEEDOVOCA 1.0]]";

    public const string ERROR_PAGENAME = "_SYSTEM_ERROR_";

    public const string SYSTEM_VAR = "%";

    public const string PAGE_START = "[";

    public const string PAGE_END = "]";

    public const string COMMENT_START = "#";

    /// <summary>
    /// The line is trimmed before comparing, so surrounding whitespace is allowed, but any other
    /// difference, including letter case, fails.
    /// </summary>
    public static bool isValidHeader(string header)
    {
        if (header == null)
            return false;

        header = header.Trim();
        if (header.Equals(HEADER))
            return true;

        return false;
    }

    public static bool isImageExtention(string fname)
    {
        if (fname != null)
        {
            fname = fname.ToLower().Trim();
            if (fname.EndsWith(".png") || fname.EndsWith(".jpg") || fname.EndsWith(".gif"))
                return true;
        }


        return false;
    }

    public static bool isAudioExtention(string fname)
    {
        if (fname != null)
        {
            fname = fname.ToLower().Trim();
            if (fname.EndsWith(".mp3") || fname.EndsWith(".wav"))
                return true;
        }

        return false;
    }

    public void addPage(TagPage page)
    {
        tagDorlebex.add(page);
    }

    public bool addLine(string line)
    {
        if (line != null)
        {
            if (line.StartsWith(PAGE_START) && line.EndsWith(PAGE_END))
            {
                // line is pagename

                endPage();
                // The previous page's last tag is stored; it must not be added to this page too.
                lastTagReader = null;

                // Both brackets are removed, so for "[intro]" the page name is "intro".
                string pageName = line.Substring(1, line.Length - 2);
                lastTagPage = new TagPage(pageName);
                tagDorlebex.add(lastTagPage);

                return true;
            }
            else if (line.StartsWith(" ") || line.StartsWith("\t"))
            {
                // line is Page's Tag

                if (lastTagReader != null)
                {
                    lastTagReader.addProperty(line);
                }
            }
            else
            {
                // line is New Tag

                if (lastTagPage != null)
                {
                    // The previous tag is flushed first, because creating the new reader replaces
                    // the only reference to it.
                    tagRead();

                    lastTagReader = TagReader.makeInstance(line);

                    // An unrecognised tag is recorded in errlines but still returns true. Indented
                    // lines under it are then ignored, since lastTagReader is null.
                    if (lastTagReader == null)
                    {
                        // unknown line
                        errlines.Add(line);
                    }

                    return true;
                }
                else
                {
                    // line is ERROR

                    return false;
                }

            }
        }

        return false;
    }

    private void tagRead()
    {
        if (lastTagReader != null && !lastTagReader.isLoaded())
        {
            // With PreLoad set, or for an auto-next-page reader, the tag is built and added now.
            // Otherwise the page is given the unloaded reader itself.
            if (Screenton<ScreenLearn>.Instance.PreLoad || lastTagReader is TagAutoNextPageReader)
            {
                lastTagPage.addTag(lastTagReader.loadTag());
            }
            else
            {
                lastTagPage.addReader(lastTagReader);
            }
        }
    }

    public void endPage()
    {
        if (lastTagPage != null)
        {
            tagRead();
        }
    }

    public TagDorlebex load(string lines)
    {
        if (lines == null)
        {
            throw new IOException("input string is null");
        }

        MemoryStream ms = new MemoryStream(UTF8Encoding.UTF8.GetBytes(lines));
        StreamReader reader = new StreamReader(ms);

        return load(reader);
    }

    enum Step
    {
        BEFORE_HEADER, AFTER_HEADER
    };

    public TagDorlebex load(StreamReader input)
    {
        string line;
        Step step = Step.BEFORE_HEADER;

        // The page and reader state is reset for each load, but tagDorlebex and errlines are not,
        // so loading twice adds to the same result.
        lastTagReader = null;
        lastTagPage = null;

        while ((line = input.ReadLine()) != null)
        {
            // Only exactly empty lines are skipped. A line of spaces reaches addLine as a property
            // line, and a "#" after leading whitespace is not treated as a comment.
            if (!line.Equals("") && !line.StartsWith(COMMENT_START))
            {
                if (step == Step.BEFORE_HEADER)
                {
                    // before read header
                    // check header

                    if (!isValidHeader(line))
                    {
                        throw new IOException("Invalid header ==> " + line);
                    }
                    step = Step.AFTER_HEADER;
                }
                else if (step == Step.AFTER_HEADER)
                {
                    // after read header
                    // error if header re-exist
                    if (isValidHeader(line))
                    {
                        throw new IOException("Duplicated header ==> " + line);
                    }

                    // The header also has the form of a page line. It is rejected above, so
                    // addLine never opens a page named "[LEEDOVOCA 1.0]".
                    addLine(line);
                }
            }
        }
        // Without this, the last tag of the input would never reach its page.
        endPage();

        input.Close();

        return tagDorlebex;
    }

    // get Error Lines
    public List<string> getErrLines()
    {
        // Returns the reader's own list, so callers see later additions.
        return errlines;
    }
}
