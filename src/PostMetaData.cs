/*
 * Builds a single JSON document listing each tag with its link and item count, taking one page-one
 * document per tag and sorting tags by count, largest first.
 */
using Wyam.Common.Configuration;
using Wyam.Common.Documents;
using Wyam.Common.Execution;
using Wyam.Common.Meta;
using Wyam.Common.Modules;
using Wyam.Common.Tracing;
using Wyam.Razor;
using System.Collections.Generic;
using System;
using System.Linq;
using Newtonsoft.Json;

public class PostMetaData
{
    public string Tag { get; set; }
    public string Url { get; set; }
    public int Weight { get; set; }
}

public class GetJsonDocument : IModule
{
    public IEnumerable<IDocument> Execute(IReadOnlyList<IDocument> inputs, IExecutionContext context)
    {


        List<PostMetaData> metadata = new List<PostMetaData>();
        // First throws if any tag's group has no document whose CurrentPage is 1. Groups are
        // ordered by TotalItems, so a tag with 12 items comes before one with 3.
        foreach (IDocument item  in inputs.GroupBy(x => x.String("Tag"))
            .Select(x => x.Where(p => p.Get<int>("CurrentPage") == 1).First())
            .OrderByDescending(x => x.Get<int>("TotalItems")))
        {
            string tag = item.String("Tag");
            int totalitems = item.Get<int>("TotalItems");
            string link = context.GetLink(item);
            metadata.Add(new PostMetaData{
                Tag = tag,
                Weight = totalitems,
                Url = link
            });
        }
        string json = JsonConvert.SerializeObject(metadata, Formatting.Indented);
        // There is always exactly one output document; empty input gives an empty JSON array.
        return new[]{context.GetDocument(context.GetContentStream(json))};
    }
}
