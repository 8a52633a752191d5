using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Infragistics.Win.Description
{
    #region CodeGeneratingImportManager

    /// <summary>
    /// For code generation, this manager helps keep track 
    /// of imports needed to support the components as they
    /// are generated.
    /// </summary>
    [global::Infragistics.Portable.Runtime.DontHideAttribute]
    [global::Infragistics.Portable.Runtime.DontObfuscateAttribute]
    public class CodeGeneratingImportManager
    {
        #region Members

        /// <summary>
        /// Usings keep insertion order in the list, while the set makes the duplicate check
        /// constant-time; both must be updated together.
        /// </summary>
        List<string> _usings = new List<string>();
        HashSet<string> _seenUsings = new HashSet<string>();
        List<string> _packages = new List<string>();
        /// <summary>
        /// Types per package, in insertion order; _packages keeps package order and
        /// _seenPackageImports mirrors each list for duplicate checks.
        /// </summary>
        Dictionary<string, List<string>> _packageImports = new Dictionary<string,List<string>>();
        Dictionary<string, HashSet<string>> _seenPackageImports = new Dictionary<string, HashSet<string>>();

        #endregion Members

        #region Overrides

        /// <summary>
        /// When set, every package passed to AddPackageImport is replaced by this value, so all
        /// types collapse into one import line.
        /// </summary>
        public string PackageOverride { get; set; }
        /// <summary>
        /// When true, PackageImportsToString emits only the type names, comma-separated across
        /// packages, with no import statements.
        /// </summary>
        public bool IsImportsOnly { get; set; }

        #endregion Overrides

        #region Methods

        /// <summary>
        /// Adding the same using twice keeps only the first occurrence and its position.
        /// </summary>
        public void AddUsing(string usingStatement)
        {
            if (_seenUsings.Contains(usingStatement) == false)
            {
                _seenUsings.Add(usingStatement);
                _usings.Add(usingStatement);
            }
        }

        /// <summary>
        /// Determines whether this manager contains package imports.
        /// </summary>
        public bool HasPackageImports
        {
            // Says nothing about usings; use Any to check both kinds of imports.
            get { return _packageImports.Count > 0; }
        }

        /// <summary>
        /// Returns the string representation for the package imports.
        /// </summary>
        /// <returns>The string representation for the package imports.</returns>
        public string PackageImportsToString()
        {
            StringBuilder sb = new StringBuilder();

            for (int i=0; i<_packages.Count; i++)
            {
                string package = _packages[i];
                List<string> types = _packageImports[package];
                string strTypes = string.Join(", ", types);

                // In imports-only mode the separator goes before every package after the first, so
                // no trailing comma is written. For example, packages with types "A, B" and "C"
                // give "A, B," then a line break, then "C".
                if (IsImportsOnly && i > 0)
                {
                    sb.AppendLine(",");
                }

                if (IsImportsOnly)
                {
                    sb.Append(strTypes);
                }
                else
                {
                    // Otherwise each package gives one line, e.g. import { A, B } from 'pkg';
                    sb.AppendLine("import { " + strTypes + " } from '" + package + "';");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns the string representation for the usings.
        /// </summary>
        /// <returns></returns>
        public string UsingsToString()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < _usings.Count; i++)
            {
                sb.AppendLine(_usings[i]);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns true if there are imports.
        /// </summary>
        /// <returns></returns>
        public bool Any()
        {
            return _packages.Count > 0 || _usings.Count > 0;
        }

        /// <summary>
        /// Adds a package import.
        /// </summary>
        /// <param name="package">Package to add.</param>
        /// <param name="type">Type to add.</param>
        public void AddPackageImport(string package, string type)
        {
            // The override is applied before the duplicate checks, so the same type added under
            // different packages is stored only once.
            if (PackageOverride != null)
            {
                package = PackageOverride;
            }
            if (_seenPackageImports.ContainsKey(package) == false)
            {
                _packages.Add(package);
                _seenPackageImports.Add(package, new HashSet<string>());
                _packageImports.Add(package, new List<string>());
            }

            if (_seenPackageImports[package].Contains(type) == false)
            {
                _seenPackageImports[package].Add(type);
                _packageImports[package].Add(type);
            }
        }
        
        /// <summary>
        /// Merges two import managers together.
        /// </summary>
        /// <param name="a">One of the managers.</param>
        /// <param name="b">Other manager.</param>
        /// <returns>A new manager that merges the two managers together.</returns>
        public static CodeGeneratingImportManager Merge(CodeGeneratingImportManager a, CodeGeneratingImportManager b)
        {
            CodeGeneratingImportManager merged = new CodeGeneratingImportManager();
            // The merged manager is imports-only if either input is.
            if (a.IsImportsOnly || b.IsImportsOnly)
            {
                merged.IsImportsOnly = true;
            }

            // Package imports take precedence: if either side has any, the usings of both are
            // dropped from the result.
            if (b._packageImports.Count > 0 || a._packageImports.Count > 0)
            {
                // use new style array
                foreach (string aPackageName in a._packageImports.Keys)
                {
                    // Types of a are added before those of b, so a's order wins and duplicates
                    // across the two are kept once.
                    foreach (string aType in a._packageImports[aPackageName])
                    {
                        merged.AddPackageImport(aPackageName, aType);
                    }
                }

                foreach (string bPackageName in b._packageImports.Keys)
                {
                    foreach (string bType in b._packageImports[bPackageName])
                    {
                        merged.AddPackageImport(bPackageName, bType);
                    }
                }
            }
            else
            {
                // use old style array
                foreach (string use in a._usings)
                {
                    merged.AddUsing(use);
                }

                foreach (string use in b._usings)
                {
                    merged.AddUsing(use);
                }
            }

            return merged;
        }

        /// <summary>
        /// Removes duplicates from one import manager that is shared between another.
        /// </summary>
        /// <param name="toRemove">The other manager to compare to.</param>
        /// <returns>A new import manager containing the remaining types, and duplicate types removed.</returns>
        public CodeGeneratingImportManager RemoveDuplicates(CodeGeneratingImportManager toRemove)
        {
            // This doesn't really remove the duplicates, it merges them to itself to create a copy of itself.
            CodeGeneratingImportManager deduped = Merge(this, new CodeGeneratingImportManager());

            // Merge already carries this flag over; setting it again changes nothing.
            if (this.IsImportsOnly)
            {
                deduped.IsImportsOnly = true;
            }

            // Only one kind is subtracted: package imports if toRemove has any, otherwise its
            // usings.
            if (toRemove._packageImports.Count > 0)
            {
                foreach (string packageName in toRemove._packageImports.Keys)
                {
                    // Packages missing from this manager are skipped, since nothing of theirs can
                    // be removed.
                    if (_packageImports.ContainsKey(packageName))
                    {
                        foreach (string basedStep in toRemove._packageImports[packageName])
                        {
                            if (deduped._seenPackageImports.ContainsKey(packageName)
                            && deduped._seenPackageImports[packageName].Contains(basedStep))
                            {
                                // The set and the list must stay in step, or a later
                                // AddPackageImport would skip a type that is no longer listed.
                                deduped._seenPackageImports[packageName].Remove(basedStep);
                                deduped._packageImports[packageName].Remove(basedStep);
                                // A package with no types left is dropped everywhere, so
                                // HasPackageImports and the output never show an empty import.
                                if (deduped._packageImports[packageName].Count == 0)
                                {
                                    deduped._packages.Remove(packageName);
                                    deduped._seenPackageImports.Remove(packageName);
                                    deduped._packageImports.Remove(packageName);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // toRemove has no package imports here, so only usings are subtracted, while any
                // package imports of this manager are left unchanged.
                foreach (string use in toRemove._usings)
                {
                    if (deduped._seenUsings.Contains(use))
                    {
                        deduped._seenUsings.Remove(use);
                        deduped._usings.Remove(use);
                    }
                }
            }

            return deduped;
        }

        #endregion Methods
    }

    #endregion CodeGeneratingImportManager
}
