/*
 * Checks the sample web pages over HTTP by fetching each from a local server and matching text in
 * the returned HTML. Get downloads a page, Between cuts out one customer's section, and
 * AssertInOrder checks that pieces appear in sequence. The assembly attribute makes the tests run
 * one after another. One test posts a checkbox event back with the page's hidden state fields, and
 * another also reads a file the page writes and then sends many requests at the same time.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The web application's pages, through nginx and mono-fastcgi-server4 as start-web.sh runs them.
public class WebTests
{
    /// <summary>
    /// Each request URL is this base plus a page path, so a server must already be listening on
    /// loopback port 8080.
    /// </summary>
    const string Site = "http://127.0.0.1:8080/HierarchicalDataBinding/";

    static string Get(string page)
    {
        // A new WebClient per call keeps requests from sharing a client; an error response throws
        // WebException, which fails the calling test.
        return new WebClient().DownloadString(Site + page);
    }

    // The text after the first "from", up to the next "to".
    static string Between(string html, string from, string to)
    {
        int start = html.IndexOf(from);
        Assert.True(start >= 0, from + " not found");
        // The search for the end marker starts after the start marker, so the end marker is not
        // matched inside it; the section includes the start marker itself.
        int end = html.IndexOf(to, start + from.Length);
        // With no end marker the section runs to the end of the page, e.g. "a X b" with markers
        // "X" and "Y" yields "X b".
        return html.Substring(start, (end < 0 ? html.Length : end) - start);
    }

    static void AssertInOrder(string text, params string[] parts)
    {
        int at = 0;
        foreach (string part in parts)
        {
            // Searching from the previous match's index, not past it, lets overlapping parts pass,
            // e.g. "ab" then "b" in "ab" finds 0 then 1.
            at = text.IndexOf(part, at);
            Assert.True(at >= 0, part + " not found in order");
        }
    }

    [Fact]
    public void FlatDataBindPageListsEachItem()
    {
        string html = Get("FlatDatabindSample/FlatDataBindPage.aspx");
        for (int i = 0; i < 10; i++)
            Assert.Contains("item" + i + "<br />", html);
    }

    [Fact]
    public void CustomDataBindPageShowsThreeLevelsAndReportsACheckedBox()
    {
        string html = Get("RepeaterSample/CustomDataBindPage.aspx");
        AssertInOrder(html, ">item3<", ">subitem4<", ">subsubitem3<", ">item4<");
        // Takes the name attribute of the input that comes just before the label reading item3; an
        // empty string is returned if nothing matches.
        string box = Regex.Match(html, "name=\"([^\"]+)\"[^>]*/><label[^>]*>item3<").Groups[1].Value;
        var form = new NameValueCollection();
        // The hidden state fields are sent back unchanged so the server accepts the postback, and
        // __EVENTTARGET names the checkbox that raised the event.
        form["__VIEWSTATE"] = Regex.Match(html, "id=\"__VIEWSTATE\" value=\"([^\"]*)\"").Groups[1].Value;
        form["__EVENTVALIDATION"] = Regex.Match(html, "id=\"__EVENTVALIDATION\" value=\"([^\"]*)\"").Groups[1].Value;
        form["__EVENTTARGET"] = box;
        form[box] = "on";
        string answer = Encoding.UTF8.GetString(new WebClient().UploadValues(Site + "RepeaterSample/CustomDataBindPage.aspx", form));
        Assert.Contains("item3 was checked", answer);
        Assert.Matches("checked=\"checked\"[^>]*/><label[^>]*>item3<", answer);
    }

    [Fact]
    public void RepeaterXmlBindPageShowsPublishersAndNestedAnimals()
    {
        string html = Get("RepeaterSample/XmlBindPage.aspx");
        AssertInOrder(html, "Addison-Wesley (Boston)", "Microsoft Press (Redmond)");
        AssertInOrder(html, "Mammals:", "Dog, Whale", "Birds:", "Eagle, Penguin", "<animal>Penguin</animal>");
    }

    [Fact]
    public void GridXmlBindPageListsPublishers()
    {
        string html = Get("GridSample/XmlBindPage.aspx");
        Assert.Contains("<td>O'Reilly</td><td>Sebastopol</td>", html);
    }

    [Fact]
    public void RepeaterDataSetBindPageNestsOrdersAndLinesUnderTheirCustomer()
    {
        string html = Get("RepeaterSample/DataSetBindPage.aspx");
        string alfreds = Between(html, "Alfreds Futterkiste", "Ana Trujillo");
        AssertInOrder(alfreds, "Order 10643", "Rossle Sauerkraut 45.60", "Order 10692", "Vegie-spread");
        // The section stops at the next customer, so this order number appearing here would mean
        // orders were nested under the wrong customer.
        Assert.DoesNotContain("10308", alfreds);
        AssertInOrder(Between(html, "Ana Trujillo", "Around the Horn"), "Order 10308", "Queso Cabrales");
    }

    [Fact]
    public void GridDataSetBindPageNestsGridsAndWritesTheDataSet()
    {
        string written = Path.Combine(Path.GetTempPath(), "nw.xml");
        // The file is removed first so that the later read can only succeed if this request wrote
        // it.
        File.Delete(written);
        string html = Get("GridSample/DataSetBindPage.aspx");
        string alfreds = Between(html, "Alfreds Futterkiste", "Ana Trujillo");
        AssertInOrder(alfreds, "<td>10643</td>", "<td>Chartreuse verte</td><td>18.00</td>", "<td>10692</td>");
        Assert.DoesNotContain("10355", alfreds);
        AssertInOrder(File.ReadAllText(written), "<CustomerID>ALFKI</CustomerID>", "<OrderID>10643</OrderID>", "<ProductName>Rossle Sauerkraut</ProductName>");
        // Requests at the same time each show the grid.
        for (int round = 0; round < 10; round++)
        {
            var pages = new string[20];
            // Each lambda captures its own i from Range, so every thread writes a separate slot of
            // pages.
            var threads = Enumerable.Range(0, 20).Select(i => new Thread(() =>
            {
                // A failed request leaves its slot null, which the Assert.All check below then
                // reports.
                try { pages[i] = Get("GridSample/DataSetBindPage.aspx"); } catch (WebException) { }
            })).ToList();
            // All threads start before any is joined, so the twenty requests overlap, and joining
            // waits for every slot to be written.
            threads.ForEach(thread => thread.Start());
            threads.ForEach(thread => thread.Join());
            Assert.All(pages, page => Assert.Contains("Alfreds Futterkiste", page));
        }
    }
}
