// Stand-in for the Google Drive API v3 client (Google.Apis.Drive.v3, not served here): the members
// PelvaRa.GoogleDrive calls. Drive is a local folder: each item is <id>.json (its metadata) and,
// for files, <id> (its content). The folder is %SFP_GOOGLE_DIR%/drive, else google/drive beside
// the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Google.Apis.Services;
using Newtonsoft.Json;

namespace Google.Apis.Drive.v3.Data
{
    public class File
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string MimeType { get; set; }
        public IList<string> Parents { get; set; }
        public DateTime? ModifiedTime { get; set; }
        public long? Version { get; set; }
        public bool? Shared { get; set; }
        public DateTime? SharedWithMeTime { get; set; }
        public long? Size { get; set; }
    }

    public class FileList
    {
        public IList<File> Files { get; set; }
        public string NextPageToken { get; set; }
    }
}

namespace Google.Apis.Drive.v3
{
    using Google.Apis.Drive.v3.Data;

    public class DriveService
    {
        public static class Scope
        {
            public const string Drive = "https://www.googleapis.com/auth/drive";
        }

        public FilesResource Files { get; private set; }

        /// <summary>
        /// The initializer is not read and no request leaves the machine; the Drive client signs
        /// its requests with the initializer's credentials and sends them to Google's servers.
        /// </summary>
        public DriveService(BaseClientService.Initializer initializer)
        {
            string root = Environment.GetEnvironmentVariable("SFP_GOOGLE_DIR") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "google");
            Files = new FilesResource(Path.Combine(root, "drive"));
        }
    }

    public class FilesResource
    {
        private readonly string store;

        internal FilesResource(string store)
        {
            this.store = store;
            Directory.CreateDirectory(store);
        }

        public ListRequest List() { return new ListRequest(this); }
        public GetRequest Get(string fileId) { return new GetRequest(this, fileId); }
        public CreateRequest Create(File body) { return new CreateRequest(this, body); }
        public CreateMediaUpload Create(File body, Stream stream, string contentType) { return new CreateMediaUpload(this, body, stream); }
        public UpdateMediaUpload Update(File body, string fileId, Stream stream, string contentType) { return new UpdateMediaUpload(this, body, fileId, stream); }

        private string metaPath(string id) { return Path.Combine(store, id + ".json"); }

        private File read(string id)
        {
            // An unknown id gives FileNotFoundException here, whereas the Drive client throws
            // GoogleApiException with a 404 status.
            if (id.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || !System.IO.File.Exists(metaPath(id)))
                throw new FileNotFoundException("File not found: " + id);
            return JsonConvert.DeserializeObject<File>(System.IO.File.ReadAllText(metaPath(id)));
        }

        private File write(File meta, Stream content)
        {
            if (content != null)
            {
                using (FileStream fs = System.IO.File.Create(Path.Combine(store, meta.Id)))
                    content.CopyTo(fs);
                meta.Size = new FileInfo(Path.Combine(store, meta.Id)).Length;
            }
            meta.ModifiedTime = DateTime.Now;
            meta.Version = (meta.Version ?? 0) + 1;
            System.IO.File.WriteAllText(metaPath(meta.Id), JsonConvert.SerializeObject(meta));
            return meta;
        }

        private File add(File body, Stream content)
        {
            File meta = new File()
            {
                Id = Guid.NewGuid().ToString("N"),
                Name = body.Name,
                MimeType = body.MimeType ?? "application/octet-stream",
                Parents = body.Parents != null && body.Parents.Count > 0 ? body.Parents : new List<string>() { "root" },
                Shared = body.Shared ?? false,
                SharedWithMeTime = body.SharedWithMeTime
            };
            return write(meta, content);
        }

        /// <summary>
        /// The query terms the callers use, joined by " and ": name = '..', mimeType = '..',
        /// '..' in parents, trashed = false, sharedWithMe = true.
        /// </summary>
        private bool match(File f, string query)
        {
            foreach (string term in query.Split(new[] { " and " }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()))
            {
                string quoted = term.Contains("'") ? term.Substring(term.IndexOf('\'') + 1, term.LastIndexOf('\'') - term.IndexOf('\'') - 1).Replace("\\'", "'") : null;
                // The term trashed = false filters nothing, since items here are never trashed,
                // and an unknown term throws ArgumentException; Drive leaves trashed items out and
                // answers an unknown term with a 400 error, thrown as GoogleApiException.
                if (term.StartsWith("name =")) { if (f.Name != quoted) return false; }
                else if (term.StartsWith("mimeType =")) { if (f.MimeType != quoted) return false; }
                else if (term.EndsWith(" in parents")) { if (!f.Parents.Contains(quoted)) return false; }
                else if (term == "trashed = false") { }
                else if (term == "sharedWithMe = true") { if (f.SharedWithMeTime == null) return false; }
                else throw new ArgumentException("Invalid Value: " + term);
            }
            return true;
        }

        public class ListRequest
        {
            private readonly FilesResource owner;
            internal ListRequest(FilesResource owner) { this.owner = owner; }
            public string Q { get; set; }
            public string Fields { get; set; }

            public FileList Execute()
            {
                List<File> files = Directory.GetFiles(owner.store, "*.json")
                    .Select(p => owner.read(Path.GetFileNameWithoutExtension(p)))
                    .Where(p => string.IsNullOrEmpty(Q) || owner.match(p, Q)).ToList();
                // All matches come back in one list with NextPageToken left null, and Fields is
                // not read, so every property is filled; Drive returns results in pages with only
                // the fields named.
                return new FileList() { Files = files };
            }
        }

        public class GetRequest
        {
            private readonly FilesResource owner;
            private readonly string id;
            internal GetRequest(FilesResource owner, string id) { this.owner = owner; this.id = id; }
            public string Fields { get; set; }

            public File Execute() { return owner.read(id); }

            public void Download(Stream stream)
            {
                owner.read(id);
                using (FileStream fs = System.IO.File.OpenRead(Path.Combine(owner.store, id)))
                    fs.CopyTo(stream);
            }
        }

        public class CreateRequest
        {
            private readonly FilesResource owner;
            private readonly File body;
            internal CreateRequest(FilesResource owner, File body) { this.owner = owner; this.body = body; }
            public string Fields { get; set; }

            public File Execute() { return owner.add(body, null); }
        }

        public class CreateMediaUpload
        {
            private readonly FilesResource owner;
            private readonly File body;
            private readonly Stream stream;
            internal CreateMediaUpload(FilesResource owner, File body, Stream stream) { this.owner = owner; this.body = body; this.stream = stream; }
            public string Fields { get; set; }
            public File ResponseBody { get; private set; }

            public void Upload() { ResponseBody = owner.add(body, stream); }
        }

        public class UpdateMediaUpload
        {
            private readonly FilesResource owner;
            private readonly File body;
            private readonly string id;
            private readonly Stream stream;
            internal UpdateMediaUpload(FilesResource owner, File body, string id, Stream stream) { this.owner = owner; this.body = body; this.id = id; this.stream = stream; }
            public string Fields { get; set; }
            public File ResponseBody { get; private set; }

            public void Upload()
            {
                File meta = owner.read(id);
                // Only Name is taken from body, whereas the Drive client also applies the other
                // writable fields set in it.
                if (body != null && body.Name != null)
                    meta.Name = body.Name;
                ResponseBody = owner.write(meta, stream);
            }
        }
    }
}
