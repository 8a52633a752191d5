/*
 * Collects the output of one code generation run in keyed buckets: text chunks per container id,
 * import managers per key, extra files by file name, named strings and description fields. The Add
 * methods append to a key's list and create that list the first time the key is used, and readers
 * later list the keys and join each key's chunks in the order they were added. Decollide hands out
 * numbered names per base name, and TrackedBindings keeps every value passed to TrackBinding.
 * Platform and GenerationOptions can only be set from inside the assembly.
 */
using Infragistics.Portable.Runtime;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Win.Description
{
    /// <summary>
    /// Stores the results of the code generation renderer.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public class CodeGeneratingRendererResult
    {
        #region Members

        /// <summary>
        /// Filled by TrackBinding in call order. TrackedBindings returns this same list rather than
        /// a copy, so callers see later additions and can change it.
        /// </summary>
        List<CodeGenerationItemBuilderPropertyInfo> _trackedBindings = new List<CodeGenerationItemBuilderPropertyInfo>();

        /// <summary>
        /// Text chunks per container id, one entry per AddContainerResult call.
        /// CodeGenerationContainer.Emit writes here under its own Id and under the fixed keys
        /// "bindingFields", "bindingInit" and "bindingCode".
        /// </summary>
        Dictionary<string, List<string>> _containerResults = new Dictionary<string, List<string>>();
        /// <summary>
        /// Import managers per key, kept as separate entries and not merged, so whoever reads
        /// GetImportsForKey decides how to combine them.
        /// </summary>
        Dictionary<string, List<CodeGeneratingImportManager>> _importResults = new Dictionary<string, List<CodeGeneratingImportManager>>();
        Dictionary<string, List<string>> _containerNewFileResults = new Dictionary<string, List<string>>();
        /// <summary>
        /// Next number to hand out for each base name in Decollide. A missing entry means the name
        /// has not been used yet.
        /// </summary>
        Dictionary<string, int> _anon = new Dictionary<string, int>();

        /// <summary>
        /// Named strings from DefineString; defining the same key again replaces the earlier value.
        /// </summary>
        Dictionary<string, string> _strings = new Dictionary<string, string>();
        /// <summary>
        /// Field per description name from TrackDescriptionField; tracking the same name again
        /// replaces the earlier field.
        /// </summary>
        Dictionary<string, string> _descriptionFields = new Dictionary<string, string>();
        #endregion Members

        #region Internal Props

        internal List<CodeGenerationItemBuilderPropertyInfo> TrackedBindings 
        {
            get 
            {
                return _trackedBindings;
            }
        }

        #endregion Internal Props

        #region Public Props

        public CodeGenerationTargetPlatforms Platform { get; internal set; }

        public CodeGenerationRendererOptions GenerationOptions { get; internal set; }

        #endregion Public Props

        #region Methods

        public void AddContainerResult(string id, string res)
        {
            if (_containerResults.ContainsKey(id) == false)
            {
                _containerResults.Add(id, new List<string>());
            }

            _containerResults[id].Add(res);
        }

        public void AddImportResult(string id, CodeGeneratingImportManager imp)
        {
            if (_importResults.ContainsKey(id) == false)
            {
                _importResults.Add(id, new List<CodeGeneratingImportManager>());
            }

            _importResults[id].Add(imp);
        }

        public void AddContainerNewFileResult(string fileName, string content)
        {
            if (_containerNewFileResults.ContainsKey(fileName) == false)
            {
                _containerNewFileResults.Add(fileName, new List<string>());
            }

            _containerNewFileResults[fileName].Add(content);
        }

        /// <summary>
        /// Copies the keys into a new array, so adding results later does not change an array
        /// already returned. The order is the dictionary's enumeration order.
        /// </summary>
        public string[] GetKeys()
        {
            List<string> keys = new List<string>();
            foreach (string key in _containerResults.Keys)
            {
                keys.Add(key);
            }
            return keys.ToArray();
        }

        public string[] GetImportsKeys()
        {
            List<string> keys = new List<string>();
            foreach (string key in _importResults.Keys)
            {
                keys.Add(key);
            }
            return keys.ToArray();
        }

        /// <summary>
        /// An unknown id gives an empty string, not an error. One chunk is returned as it is;
        /// several chunks are joined in the order they were added, for example "a" and "b" give
        /// "ab".
        /// </summary>
        public string GetContentForKey(string id)
        {
            if (_containerResults.ContainsKey(id) == false)
            {
                return "";
            }
            List<string> chuncks = _containerResults[id];
            if (chuncks.Count == 1)
            {
                return chuncks[0];
            }
            else
            {
                string content = "";
                foreach (string chunck in chuncks)
                {
                    content += chunck;
                }
                return content;
            }
        }

        /// <summary>
        /// Returns null, not an empty list, for an unknown key, so callers must check for null. The
        /// returned list is the stored one.
        /// </summary>
        internal List<CodeGeneratingImportManager> GetImportsForKey(string key)
        {
            if (_importResults.ContainsKey(key) == false)
            {
                return null;
            }

            return _importResults[key];
        }

        /// <summary>
        /// Counters are kept per base name and start at 1. For example, calls with "series",
        /// "series", "line" return "series1", "series2", "line1".
        /// </summary>
        internal string Decollide(string anonName)
        {
            if (_anon.ContainsKey(anonName) == false)
            {
                _anon[anonName] = 1;
            }
            int anon = _anon[anonName];
            string res = anonName + anon;
            _anon[anonName] = anon + 1;
            return res;
        }

        internal void TrackBinding(CodeGenerationItemBuilderPropertyInfo val)
        {
            _trackedBindings.Add(val);
        }

        /// <summary>
        /// Returns a new list of file names; pass each one to GetNewFileContent.
        /// </summary>
        public List<string> GetNewFiles()
        {
            List<string> files = new List<string>();
            foreach (string fileName in _containerNewFileResults.Keys)
            {
                files.Add(fileName);
            }
            return files;
        }

        /// <summary>
        /// Unlike GetContentForKey, an unknown file name throws KeyNotFoundException instead of
        /// returning an empty string. Chunks are joined in the order they were added.
        /// </summary>
        public string GetNewFileContent(string newFile)
        {
            List<string> chuncks = _containerNewFileResults[newFile];
            string content = "";
            foreach (string chunck in chuncks)
            {
                content += chunck;
            }
            return content;
        }

        public void DefineString(string key, string value)
        {
            _strings[key] = value;
        }

        public string[] GetStringNames()
        {
            List<string> keys = new List<string>();
            foreach (string key in _strings.Keys)
            {
                keys.Add(key);
            }
            return keys.ToArray();
        }

        /// <summary>
        /// Throws KeyNotFoundException for a key never passed to DefineString; GetStringNames lists
        /// the keys that exist.
        /// </summary>
        public string GetString(string key)
        {
            return _strings[key];
        }

        public void TrackDescriptionField(string name, string field)
        {
            _descriptionFields[name] = field;
        }

        public bool HasDescription(string name)
        {
            return _descriptionFields.ContainsKey(name);
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown name; call HasDescription first.
        /// </summary>
        public string GetDescriptionField(string name)
        {
            return _descriptionFields[name];
        }

        #endregion Methods
    }
}
