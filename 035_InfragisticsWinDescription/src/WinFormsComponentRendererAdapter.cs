/*
 * Applies component descriptions to a live Windows Forms UI through reflection. Type names from
 * descriptions are resolved to CLR types by searching loaded assemblies, with the results cached,
 * and objects are created with their parameterless constructors. Properties, events and
 * collections are read and written by name, including dotted paths such as "A.B.C". Each method
 * that uses the container casts it to Control and treats its first child as the root item. Arrays
 * cannot grow or shrink, so collection edits on array-typed properties rebuild the array and
 * assign it back.
 */
#region Using directives

using Infragistics.Win.DataVisualization;

using System;
using System.Reflection;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Dynamic;

#endregion // Using directives

namespace Infragistics.Win.Description
{
    internal class WinFormsComponentRendererAdapter : IComponentRendererAdapter
    { 
        /// <summary>
        /// Resolves in stages and stops at the first hit. It checks the cache first. If metadata
        /// gives a qualified external name, it tries Type.GetType and then a full-name scan of
        /// Infragistics assemblies, returning that result even when null. Otherwise it scans
        /// Infragistics assemblies by simple name within Infragistics.Win namespaces, then in any
        /// namespace, and finally scans every loaded assembly for a System namespace. Assemblies
        /// whose names contain ".Excel" are excluded from every Infragistics stage.
        /// </summary>
        internal Type GetTypeFromName(string type, TypeDescriptionContext context)
        {
            // The metadata is fetched before the cache check. Only types found by the assembly
            // scans are stored in _qualifiedNames.
            var md = context.GetMetadata(type, "_qualifiedName");
            if (this._qualifiedNames.ContainsKey(type))
            {
                return this._qualifiedNames[type];
            }

            if (md != null)
            {
                var typeName = md.SpecificExternalType;
                var t = Type.GetType(typeName);
                // A type that Type.GetType finds in an Excel assembly is discarded, so the scan
                // below looks for the same full name elsewhere.
                if (t != null && t.Assembly != null && t.Assembly.FullName.Contains(".Excel"))
                {
                    t = null;
                }
                if (t == null)
                {
                    var assemblies = AppDomain.CurrentDomain.GetAssemblies();
                    foreach (var assem in assemblies)
                    {
                        if (assem.FullName.Contains("Infragistics") && !assem.FullName.Contains(".Excel"))
                        {
                            try
                            {
                                // GetTypes can throw when some types of an assembly cannot be
                                // loaded. The empty catch skips that assembly and the search goes
                                // on.
                                var types = assem.GetTypes();
                                foreach (var test in types)
                                {
                                    if (test.FullName == typeName)
                                    {
                                        this._qualifiedNames[type] = test;
                                        return test;
                                    }
                                }
                            } catch { }
                        }
                    }
                }
                return t;
            }

            foreach (var assem in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assem.FullName.Contains("Infragistics") && !assem.FullName.Contains(".Excel"))
                {
                    try
                    {
                        foreach (var t in assem.GetTypes())
                        {
                            // This pass prefers Infragistics.Win namespaces. A same-named type
                            // elsewhere in Infragistics assemblies is only picked up by the next
                            // pass.
                            if (t.Name == type && t.Namespace.StartsWith("Infragistics.Win"))
                            {
                                this._qualifiedNames[type] = t;
                                return t;
                            }
                        }
                    }
                    catch { }
                }
            }

            foreach (var assem in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assem.FullName.Contains("Infragistics") && !assem.FullName.Contains(".Excel"))
                {
                    try
                    {
                        foreach (var t in assem.GetTypes())
                        {
                            if (t.Name == type)
                            {
                                this._qualifiedNames[type] = t;
                                return t;
                            }
                        }
                    }
                    catch { }
                }
            }

            foreach (var assem in AppDomain.CurrentDomain.GetAssemblies())
            {
                try
                {
                    foreach (var t in assem.GetTypes())
                    {
                        // Last resort: types in namespaces starting with System, matched by simple
                        // name in any loaded assembly. The first match in load order wins.
                        if (t.Namespace != null && t.Namespace.StartsWith("System") && t.Name == type)
                        {
                            this._qualifiedNames[type] = t;
                            return t;
                        }
                    }
                }
                catch { }
            }
            return null;
        }

        public Type GetObjectType(string type, TypeDescriptionContext context)
        {
            return GetTypeFromName(type, context);                              
        }

        public Type GetDescriptionObjectType(string type, TypeDescriptionContext context)
        {
            // Example: "Foo" looks up "FooDescription" through the same stages and cache as any
            // other name.
            return GetTypeFromName(type + "Description", context);
        }

        public object CreateColorCollection(object[] colors)
        {
            // Each element must be a boxed System.Drawing.Color; any other element makes the cast
            // throw InvalidCastException.
            var res = new System.Collections.ObjectModel.ObservableCollection<Color>();
            for (var i = 0; i < colors.Length; i++)
            {
                res.Add((Color)colors[i]);
            }
            return res;
        }

        public object CreateBrushCollection(object[] brushes)
        {
            var res = new Infragistics.Win.DataVisualization.BrushCollection();
            for (var i = 0; i < brushes.Length; i++)
            {
                // Each element must already be a Brush; otherwise the cast throws.
                res.Add((Infragistics.Win.DataVisualization.Brush)brushes[i]);
            }
            return res;
        }

        public object CreateObject(string type, object container, TypeDescriptionContext context)
        {
            var t = GetObjectType(type, context);
            if (t == null)
            {
                // An unresolved type gives null rather than an exception. A resolved type needs a
                // public parameterless constructor for Activator.CreateInstance.
                return null;
            }
            return Activator.CreateInstance(t);                    
        }

        public object CoerceToEnum(string type, TypeDescriptionContext context, string value)
        {
            var enumType = GetObjectType(type, context);
            if (enumType != null && enumType.IsEnum)
            {
                // This Enum.Parse overload is case-sensitive and throws for a value that names no
                // member. For a non-enum or unresolved type, the string is returned as is.
                return Enum.Parse(enumType, value);
            }
            return value;
        }

        public void OnUIThread(object container, Action action)
        {
            var c = (Control)container;
            // Off the control's thread, BeginInvoke queues the action and returns at once, so the
            // action may run after this method returns. On the UI thread, it runs synchronously.
            if (c.InvokeRequired)
            {
                c.BeginInvoke(action);
            } else
            {   
                action.Invoke();
            }
        }

        public void SetOrUpdateCollectionOnTarget(object container, string propertyName, TypeDescriptionMetadata propertyMetadata, TypeDescriptionContext context, object target, object value)
        {
            var existing = GetPropertyValue(target, propertyName);
            // A missing collection is created from the metadata's SpecificType and assigned. An
            // existing one is cleared and refilled in place, so anything holding that instance
            // sees the new items. Example: an existing [a, b] with value [c] leaves the same
            // instance holding [c].
            if (existing == null)
            {
                // Needs initialization                
                var newColl = (System.Collections.IList)CreateObject(propertyMetadata.SpecificType, container, context);
                var origValues = (System.Collections.IList)value;
                for (var i = 0; i < origValues.Count; i++)
                {
                    newColl.Add(origValues[i]);
                }
                SetPropertyValue(target, propertyName, propertyMetadata, newColl, null, null);
            }
            else
            {
                var origValues = (System.Collections.IList)value;
                var exCo = (System.Collections.IList)existing;
                exCo.Clear();
                for (var i = 0; i < origValues.Count; i++)
                {
                    exCo.Add(origValues[i]);
                }
            }            
        }

        bool IsFrozen(object val)
        {
            // Always false, so dotted paths below descend into any non-null intermediate value.
            return false;
        }

        public void SetPropertyValue(object target, string propertyName, TypeDescriptionMetadata propertyMetadata, object value, object oldValue, DescriptionRef sourceRef)
        {
            // Example: "A.B.C" reads A from target, makes it the target and continues with "B.C",
            // then with "C". A null intermediate is replaced by a new instance of the property's
            // declared type. That instance is assigned to the parent through a single-segment call
            // and then descended into.
            while (propertyName.Contains("."))
            {
                var split = propertyName.Split(new char[] { '.' });
                var targ = GetPropertyValue(target, split[0]);

                if (targ != null && !IsFrozen(targ))
                {
                    propertyName = "";
                    for (var i = 1; i < split.Length; i++)
                    {
                        if (i > 1)
                        {
                            propertyName += ".";
                        }
                        propertyName += split[i];
                    }
                    target = targ;
                } else
                {
                    targ = Activator.CreateInstance(GetPropertyType(target, split[0]));
                    SetPropertyValue(target, split[0], propertyMetadata, targ, null, sourceRef);
                    propertyName = "";
                    for (var i = 1; i < split.Length; i++)
                    {
                        if (i > 1)
                        {
                            propertyName += ".";
                        }
                        propertyName += split[i];
                    }

                    target = targ;
                }
            }
            var prop = target.GetType().GetProperty(propertyName);
            // When no property has that name, an event is tried instead. A Delegate value is added
            // as a handler, and a null value with a non-null oldValue removes oldValue. Any other
            // combination, or a missing event, is ignored without error.
            if (prop == null)
            {
                // Try to set event
                var ev = target.GetType().GetEvent(propertyName);
                if (ev != null)
                {
                    if (value != null && value is Delegate)
                    {
                        ev.AddEventHandler(target, (Delegate)value);
                    }
                    else if (value == null && oldValue != null)
                    {
                        ev.RemoveEventHandler(target, (Delegate)oldValue);
                    }
                }
                return;
            }
            prop.SetValue(target, value, null);
        }

        public object GetPropertyValue(object target, string propertyName)
        {
            // Walks the path as SetPropertyValue does, but a null intermediate is replaced by a
            // fresh instance that is never assigned to its parent. The read therefore leaves the
            // target unchanged and returns the value from that new object.
            while (propertyName.Contains("."))
            {
                var split = propertyName.Split(new char[] { '.' });
                var targ = GetPropertyValue(target, split[0]);

                if (targ != null)
                {
                    propertyName = "";
                    for (var i = 1; i < split.Length; i++)
                    {
                        if (i > 1)
                        {
                            propertyName += ".";
                        }
                        propertyName += split[i];
                    }
                    target = targ;
                } else
                {
                    targ = Activator.CreateInstance(GetPropertyType(target, split[0]));
                    propertyName = "";
                    for (var i = 1; i < split.Length; i++)
                    {
                        if (i > 1)
                        {
                            propertyName += ".";
                        }
                        propertyName += split[i];
                    }

                    target = targ;
                }
            }
            // If the final segment names no property, GetProperty returns null and this call
            // throws NullReferenceException.
            return target.GetType().GetProperty(propertyName).GetValue(target, null);
        }

        public object GetRootObject(object container)
        {
            var c = (Control)container;
            // The first child control is the root item; an empty container has none.
            if (c.Controls.Count <= 0)
            {
                return null;
            }
            return c.Controls[0];
        }

        Type GetPropertyType(object target, string propertyName)
        {
            return target.GetType().GetProperty(propertyName).PropertyType;
        }

        public void ClearContainer(object container, TypeDescriptionContext context, Action<bool> continueActions)
        {
            var c = (Control)container;
            // Only the first child is hidden and disposed. Clear then removes every child, and the
            // continuation runs synchronously with false.
            var existing = c.Controls.Count > 0 ? c.Controls[0] : null;
            if (existing != null)
            {
                existing.Hide();
                existing.Dispose();
            }
            c.Controls.Clear();
            continueActions.Invoke(false);
        }

        public void ForPropertyValueItem(object target, string propertyName, Action<object> forItem)
        {
            var o = GetPropertyValue(target, propertyName);
            // Values that implement IList are walked by index. A null or any other value invokes
            // nothing.
            if (o is System.Collections.IList)
            {
                var il = (System.Collections.IList)o;
                for (var i = 0; i < il.Count; i++)
                {
                    forItem.Invoke(il[i]);
                }
            } 
            else if (o is Array)
            {
                var arr = (object[])o;
                for (var i = 0; i < arr.Length; i++)
                {
                    forItem.Invoke(arr[i]);
                }
            }
        }

        public void ClearCollection(object target, string propertyName, TypeDescriptionMetadata metadata)
        {
            var o = GetPropertyValue(target, propertyName);
            // Non-array lists are cleared in place. A fixed-size array cannot be cleared, so the
            // property is set to null with the old array passed as oldValue. Null values are left
            // alone.
            if (o is System.Collections.IList && !(o is Array))
            {
                ((System.Collections.IList)o).Clear();
            } else if (o is Array)
            {
                SetPropertyValue(target, propertyName, metadata, null, o, null);
            }
        }

        public void AddItemToCollection(string propertyName, TypeDescriptionMetadata propertyMetadata, object target, int newIndex, object item)
        {
            var o = GetPropertyValue(target, propertyName);
            var elementType = GetPropertyType(target, propertyName).GetElementType();
            // Non-array lists take the item in place at newIndex.
            if (o is System.Collections.IList && !(o is Array))
            {
                ((System.Collections.IList)o).Insert(newIndex, item);
            } else if (o is Array)
            {
                // The array is copied into a list and the item is inserted. A new array of the
                // property's declared type, one slot longer, is filled from the list and assigned.
                // Example: [a, b] with x at index 1 becomes [a, x, b].
                var il = (System.Collections.IList)o;
                var objs = new List<object>();
                for (var i = 0; i < il.Count; i++)
                {
                    objs.Add(il[i]);
                }
                objs.Insert(newIndex, item);
                var newArray = (object[])Activator.CreateInstance(GetPropertyType(target, propertyName), new object[] { il.Count + 1 });

                for (var i = 0; i < newArray.Length; i++)
                {
                    newArray[i] = objs[i];
                }

                SetPropertyValue(target, propertyName, propertyMetadata, newArray, o, null);
            }
        }

        public void ResetPropertyOnTarget(object container, string propertyName, TypeDescriptionMetadata propertyMetadata, object target)
        {
            
        }

        public void ReplaceItemInCollection(string propertyName, TypeDescriptionMetadata propertyMetadata, object target, int newIndex, object item)
        {
            var o = GetPropertyValue(target, propertyName);
            var elementType = GetPropertyType(target, propertyName).GetElementType();
            // The item replaces the element at newIndex in place; an out-of-range index throws
            // from the list's indexer.
            if (o is System.Collections.IList)
            {
                ((System.Collections.IList)o)[newIndex] = item;
            } else if (o is Array)
            {
                var il = (System.Collections.IList)o;
                var objs = new List<object>();
                for (var i = 0; i < il.Count; i++)
                {
                    objs.Add(il[i]);
                }
                objs[newIndex] = item;
                var newArray = (object[])Activator.CreateInstance(GetPropertyType(target, propertyName), new object[] { il.Count + 1 });

                for (var i = 0; i < newArray.Length; i++)
                {
                    newArray[i] = objs[i];
                }

                SetPropertyValue(target, propertyName, propertyMetadata, newArray, o, null);
            }
        }

        public void ReplaceRootItem(object container, string type, TypeDescriptionContext context, Action<bool> continueActions)
        {
            // The new root is created before the old children are removed. Only a Control is
            // docked to fill the container, added and shown; a non-control result leaves the
            // container empty.
            var target = CreateObject(type, container, context);
            var c = (Control)container;
            var existing = c.Controls.Count > 0 ? c.Controls[0] : null;
            c.Controls.Clear();
            if (target is Control)
            {
                ((Control)target).Dock = DockStyle.Fill;
                c.Controls.Add((Control)target);
                ((Control)target).Show();
            }
            continueActions.Invoke(false);
        }

        public void RemoveItemFromCollection(string propertyName, TypeDescriptionMetadata propertyMetadata, object target, int oldIndex)
        {
            var o = GetPropertyValue(target, propertyName);
            var elementType = GetPropertyType(target, propertyName).GetElementType();
            // Lists use RemoveAt, and arrays are rebuilt one slot shorter. Example: [a, x, b] with
            // oldIndex 1 becomes [a, b].
            if (o is System.Collections.IList && !(o is Array))
            {
                ((System.Collections.IList)o).RemoveAt(oldIndex);
            }
            else if (o is Array)
            {
                var il = (System.Collections.IList)o;
                var objs = new List<object>();
                for (var i = 0; i < il.Count; i++)
                {
                    objs.Add(il[i]);
                }
                objs.RemoveAt(oldIndex);
                var newArray = (object[])Activator.CreateInstance(GetPropertyType(target, propertyName), new object[] { il.Count - 1 });

                for (var i = 0; i < newArray.Length; i++)
                {
                    newArray[i] = objs[i];
                }

                SetPropertyValue(target, propertyName, propertyMetadata, newArray, o, null);
            }
        }

        public void RemoveRootItem(object container, TypeDescriptionContext context, Action<bool> continueActions)
        {
            // Removing the root is the same as clearing the container, including the synchronous
            // continuation.
            ClearContainer(container, context, continueActions);
        }

        public void FlushChanges(object container)
        {
        }

        public void OnPendingRef(object target, string propertyName, TypeDescriptionMetadata propertyMetadata, DescriptionRef sourceRef)
        {
        }

        /// <summary>
        /// Caches description type names to resolved types, filled by the assembly scans in
        /// GetTypeFromName. Names that resolve to nothing are not stored, so they are searched
        /// again on each call.
        /// </summary>
        Dictionary<string, Type> _qualifiedNames = new Dictionary<string, Type>();
    }
}
