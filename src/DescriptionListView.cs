/*
 * Shows, without repeats, the texts of a Description's keywords and sougous whose start or end
 * line is one of the given line numbers.
 */
using EVNELOR.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

public sealed class DescriptionListView
{
    private ListView listView;

    public DescriptionListView(ListView keywordListRfList)
    { this.listView = keywordListRfList; }

    public void Clear()
    {
        listView.Items.Clear();
    }

    public void Populate(Description description, List<int> itemnum)
    {
        Clear();

        List<string> labels = new List<string>();

        itemnum.ForEach(i =>
        {
            foreach (Keyword keyword in description.keywords)
            {
                if (keyword.startline == i || keyword.endline == i)
                {
                    labels.Add(keyword.naiyo);
                }
            }

            if (description.sougous != null)
            {
                foreach (Sougou sougou in description.sougous)
                {
                    if (sougou.startline == i || sougou.endline == i)
                    {
                        labels.Add(sougou.naiyo);
                    }
                }
            }
        });

        labels.ForEach(i =>
        {
            // Text already in the list is skipped, so each label appears once, at the position
            // where it first occurred.
            if (!listView.Items.Cast<ListViewItem>().Any(item => item.Text == i))
            {
                listView.Items.Add(i);
            }
        });
    }
}
