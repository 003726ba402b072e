// Stand-in for Wyam, the static site generator that runs this module: no registry here serves it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Wyam.Common.Documents;
using Wyam.Common.Execution;

namespace Wyam.Common.Configuration { }
namespace Wyam.Common.Meta { }
namespace Wyam.Common.Tracing { }
namespace Wyam.Razor { }

namespace Wyam.Common.Documents
{
    public interface IDocument
    {
        string Content { get; }
        string String(string key);
        T Get<T>(string key);
    }

    public class Document : Dictionary<string, object>, IDocument
    {
        public string Content { get; set; }

        public string String(string key)
        {
            return Get<string>(key);
        }

        public T Get<T>(string key)
        {
            // A missing key throws KeyNotFoundException in this stub, and a value that can't
            // convert throws as well, unlike Wyam, whose Get and String return the default value
            // when the key is absent.
            return (T)Convert.ChangeType(this[key], typeof(T));
        }
    }
}

namespace Wyam.Common.Execution
{
    public interface IExecutionContext
    {
        string GetLink(IDocument document);
        Stream GetContentStream(string content);
        IDocument GetDocument(Stream stream);
    }

    public class ExecutionContext : IExecutionContext
    {
        public string GetLink(IDocument document)
        {
            return "/" + document.String("RelativeFilePath").Replace('\\', '/');
        }

        public Stream GetContentStream(string content)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(content));
        }

        public IDocument GetDocument(Stream stream)
        {
            return new Document { Content = new StreamReader(stream).ReadToEnd() };
        }
    }
}

namespace Wyam.Common.Modules
{
    public interface IModule
    {
        IEnumerable<IDocument> Execute(IReadOnlyList<IDocument> inputs, IExecutionContext context);
    }
}

public class Program
{
    public static void Main()
    {
        List<Document> pages = JsonConvert.DeserializeObject<List<Document>>(Console.In.ReadToEnd());
        foreach (IDocument document in new GetJsonDocument().Execute(pages, new ExecutionContext()))
        {
            Console.WriteLine(document.Content);
        }
    }
}
