/*
 * Makes deep copies of object graphs and compares two graphs for ordering, both by reflection over
 * the instance fields that ReturnAllMembre collects. StaticClone and StaticCompareTo each pass one
 * Hashtable down through every recursive call. When cloning, the table maps each visited source
 * object to its copy. When comparing, it records objects already compared, so shared references
 * and cycles stop recursing. Nested IAutoObject values go back through their virtual
 * Clone(Hashtable) or CompareTo(Hashtable, object) overloads, so a derived class can take over its
 * own part while still sharing the caller's table. Arrays, lists and dictionaries have their
 * contents handled by dedicated loops before the field loop runs; value types, strings, fonts,
 * nested collections and ICloneable values each take their own branch.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;

namespace TemplateObjet
{
    /// <summary>
    /// Base for settings objects that deep-copy and compare themselves through reflection over
    /// every instance field, including private fields of base classes.
    /// </summary>
    [Serializable]
    public abstract class AutoObject : IAutoObject
    {
        #region ICloneable Membres

        /// <summary>
        /// Starts from an empty table, so the copy shares no instance with any earlier copy; the
        /// result has the same runtime type as this object.
        /// </summary>
        public virtual object Clone()
        {
            return StaticClone(this);
        }
       
        /// <summary>
        /// Called when this object is reached inside a larger graph being copied. Passing the
        /// caller's table keeps one copy per source object across the whole graph, so an override
        /// should hand Analyse on rather than start a new table.
        /// </summary>
        public virtual object Clone(Hashtable Analyse)
        {
            return StaticClone(Analyse, this);
        }

        /// <summary>
        /// One-shot entry point for any object, IAutoObject or not; every copy made during this
        /// call shares the one table created here.
        /// </summary>
        public static object StaticClone(object ObjAClone)
        {            
            Hashtable Analyse = new Hashtable();
            return StaticClone(Analyse, ObjAClone);
        }

        /// <summary>
        /// Builds a separate Font from the original's family and size with the same style. Fonts
        /// are never entered in the table, so two fields holding one Font receive two distinct
        /// copies.
        /// </summary>
        public static Font CloneFont(Font OriginalFont)
        {
            return new Font(OriginalFont, OriginalFont.Style);
        }

        /// <summary>
        /// Analyse maps each source object already visited to its copy, so a shared reference is
        /// copied once and a cycle ends by returning the copy already registered.
        /// </summary>
        public static object StaticClone(Hashtable Analyse, object ObjAClone)
        {
            // Hashtable matches keys by Equals and GetHashCode, so two distinct source objects
            // whose Equals says they are equal share a single copy.
            if (Analyse.ContainsKey(ObjAClone))
            {
                return Analyse[ObjAClone];
            }
            Object NewObject = null;
            // The runtime type is used, so a derived instance held through a base-typed field is
            // copied as the derived type, and its field list comes from that type.
            Type ObjType = ObjAClone.GetType();
            #region ToolBox si l'objet est un Array
            // An array gets a shallow Clone first so its length and element type match; each slot
            // is then overwritten with a copied element.
            if (ObjAClone is Array)
            {
                Array ArrayToClone = (ObjAClone as Array);
                // For an array of reference types this shallow copy briefly holds the original
                // elements; the loop below replaces each one.
                NewObject = ArrayToClone.Clone();
                // The array is registered before its elements are visited, so an element that
                // refers back to this array receives the new array instead of recursing without
                // end.
                Analyse.Add(ObjAClone, NewObject);
                Array NewArray = (Array)NewObject;
                // Elements are read and written by a single index, which follows the array's own
                // order.
                for (int i = 0; i < ArrayToClone.Length; i++)
                {
                    object value = ArrayToClone.GetValue(i);
                    if (value == null)
                    {
                        NewArray.SetValue(null, i);
                    }
                    else if (value is IAutoObject)
                    {
                        // The same element can appear twice in one array, or can already have been
                        // reached through another field; in either case the copy made the first
                        // time is reused.
                        if (Analyse.ContainsKey(value))
                        {
                            NewArray.SetValue(Analyse[value], i);
                        }
                        else
                        {
                            // Clone(Analyse) is virtual, so the element's own type decides how it
                            // is copied, while the shared table keeps shared references shared.
                            object ValueClone = (value as IAutoObject).Clone(Analyse);
                            NewArray.SetValue(ValueClone, i);
                            // The nested Clone may already have registered the value, so the key
                            // is checked again before Add, which would throw on a duplicate key.
                            if (!Analyse.ContainsKey(value))
                            {
                                Analyse.Add(value, ValueClone);
                            }
                        }
                    }
                    else
                    { 
                        // Boxed value types are copied by the assignment itself; strings are
                        // immutable, so their Clone returns the same instance.
                        if (value.GetType().IsValueType)
                    {
                            NewArray.SetValue(value, i);
                        }
                        
                        else if (value is string)
                        {
                            NewArray.SetValue((value as string).Clone(), i);
                        }
                        else if (value is System.Drawing.Font)
                        {
                            NewArray.SetValue(CloneFont((Font)value), i);
                        }
                        else if (value is IEnumerable)
                        {
                            // A nested array or collection is sent back through StaticClone, which
                            // enters it in the table, so a collection referenced twice is copied
                            // only once.
                            NewArray.SetValue(StaticClone(Analyse, value), i);
                        }                        
                        else if (value is ICloneable)
                        {
                            if (Analyse.ContainsKey(value))
                            {
                                NewArray.SetValue(Analyse[value],i);
                            }
                            else
                            {
                                // How deep this copy goes is up to the element type's own Clone.
                                // Objects reached inside that call are not entered in the table,
                                // so they are not shared with the rest of the copy.
                                object ValueClone = (value as ICloneable).Clone();
                                NewArray.SetValue(ValueClone, i);
                                if (!Analyse.ContainsKey(value))
                                {
                                    Analyse.Add(value, ValueClone);
                                }
                            }
                        }
                        else
                        {
                            // Any other reference type is recreated through its parameterless
                            // constructor, and its fields are then copied by the member loop of
                            // that call.
                            NewArray.SetValue(StaticClone(Analyse, value), i);
                        }
                    }
                }
            }
            #endregion
            else
            {
                #region ToolBox Création de l'instance
                // Only non-array objects reach this point, because arrays are built with
                // Array.Clone above and have no parameterless constructor.
                try
                {
                    // The true argument lets a non-public parameterless constructor be used; a
                    // type without a parameterless constructor fails here, and the error is
                    // wrapped with the type name.
                    NewObject = Activator.CreateInstance(ObjType, true);
                }
                catch (Exception e)
                {
                    // The original exception is kept as the inner exception, so the constructor's
                    // own failure can still be seen.
                    throw new Exception(LoadResources.LoadPack.StringFormat("Impossible de créer une instance de type «{0}»", new object[] { ObjType.ToString() }), e);
                } 
                #endregion
                // The new instance is registered before any of its content is copied, so back
                // references found while copying members resolve to it.
                Analyse.Add(ObjAClone, NewObject);
                #region ToolBox si l'objet est un IList
                // Items are appended to whatever the constructor has already placed in the new
                // collection; for example, a constructor that adds one default item leaves that
                // item ahead of the copied ones.
                if (ObjAClone is IEnumerable)
                {
                    IEnumerable ListToclone = (IEnumerable)ObjAClone;
                    // Only IList and IDictionary contents are copied here; any other enumerable
                    // gets just its fields copied by the member loop below.
                    if (ObjAClone is IList)
                    {
                        // The cast cannot fail, because NewObject was created from the source's
                        // runtime type.
                        IList NewList = (IList)NewObject;
                        // Items are added in enumeration order, so a list keeps its index order in
                        // the copy.
                        foreach (object Item in ListToclone)
                        {
                            if (Item == null)
                            {
                                NewList.Add(null);
                            }
                            else if (Item is IAutoObject)
                            {
                                if (Analyse.ContainsKey(Item))
                                {
                                    NewList.Add(Analyse[Item]);
                                }
                                else
                                {
                                    object ValueClone = (Item as IAutoObject).Clone(Analyse);
                                    NewList.Add(ValueClone);
                                    if (!Analyse.ContainsKey(Item))
                                    {
                                        Analyse.Add(Item, ValueClone);
                                    }
                                }
                            }
                            else
                            {
                                // A boxed value is added as it is; for a struct, any reference
                                // fields it holds end up shared between the source and the copy.
                                if (Item.GetType().IsValueType)
                                {
                                    NewList.Add(Item);
                                }
                                else if (Item is string)
                                {
                                    NewList.Add((Item as string).Clone());
                                }
                                else if (Item is System.Drawing.Font)
                                {
                                    NewList.Add(CloneFont((Font)Item));
                                }
                                else if (Item is IEnumerable)
                                {
                                    NewList.Add(StaticClone(Analyse, Item));
                                }
                                else if (Item is ICloneable)
                                {
                                    if (Analyse.ContainsKey(Item))
                                    {
                                        NewList.Add(Analyse[Item]);
                                    }
                                    else
                                    {
                                        object ValueClone = (Item as ICloneable).Clone();
                                        NewList.Add(ValueClone);
                                        if (!Analyse.ContainsKey(Item))
                                        {
                                            Analyse.Add(Item, ValueClone);
                                        }
                                    }
                                }
                                else
                                {
                                    NewList.Add(StaticClone(Analyse, Item));
                                }
                            }
                        }
                    }
                    else if (ObjAClone is IDictionary)
                    {
                        IDictionary NewDictionary = (IDictionary)NewObject;
                        // Entries are added in the source's enumeration order; an IDictionary that
                        // rejects duplicate keys cannot receive one here, since the keys come from
                        // an existing dictionary.
                        foreach (DictionaryEntry Item in (IDictionary)ObjAClone)
                        {
                            if (Item.Value == null)
                            {
                                // Keys are reused as they are; only values are copied.
                                NewDictionary.Add(Item.Key, null);
                            }
                            else if (Item.Value is IAutoObject)
                            {
                                if (Analyse.ContainsKey(Item.Value))
                                {
                                    NewDictionary.Add(Item.Key, Analyse[Item.Value]);
                                }
                                else
                                {
                                    object ValueClone = (Item.Value as IAutoObject).Clone(Analyse);
                                    NewDictionary.Add(Item.Key, ValueClone);
                                    if (!Analyse.ContainsKey(Item.Value))
                                    {
                                        Analyse.Add(Item.Value, ValueClone);
                                    }
                                }
                            }
                            else
                            {
                                // The same per-kind branches used for list items apply to
                                // dictionary values, so a given value is copied the same way
                                // wherever it sits.
                                if (Item.Value.GetType().IsValueType)
                                {
                                    NewDictionary.Add(Item.Key, Item.Value);
                                }
                                else if (Item.Value is string)
                                {
                                    NewDictionary.Add(Item.Key, (Item.Value as string).Clone());
                                }
                                else if (Item.Value is System.Drawing.Font)
                                {
                                    NewDictionary.Add(Item.Key, CloneFont(Item.Value as Font));
                                }
                                else if (Item.Value is IEnumerable)
                                {
                                    NewDictionary.Add(Item.Key, StaticClone(Analyse, Item.Value));
                                }                              
                                else if (Item.Value is ICloneable)
                                {
                                    if (Analyse.ContainsKey(Item.Value))
                                    {
                                        NewDictionary.Add(Item.Key, Analyse[Item.Value]);
                                    }
                                    else
                                    {
                                        object ValueClone = (Item.Value as ICloneable).Clone();
                                        NewDictionary.Add(Item.Key, ValueClone);
                                        if (!Analyse.ContainsKey(Item.Value))
                                        {
                                            Analyse.Add(Item.Value, ValueClone);
                                        }
                                    }
                                }
                                else
                                {
                                    NewDictionary.Add(Item.Key, StaticClone(Analyse,Item.Value));
                                }
                            }
                        }
                    }                     
                }
                #endregion                
            }
            {
                // This runs for arrays, lists and dictionaries too; ReturnAllMembre returns
                // nothing for System.Collections types, so their internal storage is never copied
                // a second time.
                List<System.Reflection.FieldInfo> Membres = ReturnAllMembre(ObjType);
                #region ToolBox Clone chaque membre
                // Fields come from the most derived type first, then from each base type, with
                // private fields included, so base-class state is copied too.
                foreach (System.Reflection.FieldInfo item in Membres)
                {
                    // Value-type fields come back boxed, so the SetValue calls below write an
                    // independent copy into the new object.
                    Object value = item.GetValue(ObjAClone);
                    // A field marked NonClone shares the same reference with the copy instead of
                    // being copied.
                    if (item.GetCustomAttributes(typeof(NonClone), false).Length != 0)
                    {
                        if (value == null)
                        {
                            item.SetValue(NewObject, null);
                        }
                        else
                        {
                            item.SetValue(NewObject, value);
                        }
                    }
                    else if (item.GetCustomAttributes(typeof(InterneClone), false).Length == 0)
                    {
                        // A field marked InterneClone is never assigned, so the copy keeps
                        // whatever value its constructor or field initializer gave it.
                        if (value == null)
                        {
                            item.SetValue(NewObject, null);
                        }
                        else if (value is IAutoObject)
                        {
                            // A source reached twice through different fields maps to one copy, so
                            // the copy keeps the same sharing as the source.
                            if (Analyse.ContainsKey(value))
                            {
                                item.SetValue(NewObject, Analyse[value]);
                            }
                            else
                            {
                                object Newvalue = (value as IAutoObject).Clone(Analyse);
                                item.SetValue(NewObject, Newvalue);
                                if (!Analyse.ContainsKey(value))
                                {
                                    Analyse.Add(value, Newvalue);
                                }
                            }
                        }
                        else
                        {
                            // Structs are copied by value, but reference fields inside a struct
                            // stay shared; for example, a struct holding a list gives both objects
                            // the same list.
                            if (value.GetType().IsValueType)
                            {
                                item.SetValue(NewObject, value);
                            }
                            else if (value is string)
                            {
                                item.SetValue(NewObject, (value as string).Clone());
                            }
                            else if (value is System.Drawing.Font)
                            {
                                item.SetValue(NewObject, CloneFont((Font)value));
                            }
                            else if (value is System.Collections.IEnumerable)
                            {
                                // An empty dictionary field is not assigned, so the copy
                                // keeps the field initializer's value, which may be null. Any
                                // other enumerable is not assigned either.
                                if (value is System.Collections.IList)
                                {
                                    // Lists are rebuilt through StaticClone even when empty, so
                                    // the copy's field gets its own new instance instead of the
                                    // source's.
                                    item.SetValue(NewObject, StaticClone(Analyse, value));
                                }
                                else if (value is System.Collections.IDictionary && (value as System.Collections.IDictionary).Count != 0)
                                {
                                    item.SetValue(NewObject, StaticClone(Analyse, value));
                                }
                            }                            
                            else if (value is System.ICloneable)
                            {
                                if (Analyse.ContainsKey(value))
                                {
                                    item.SetValue(NewObject, Analyse[value]);
                                }
                                else
                                {
                                    // The resulting copy is entered in the table, so a later field
                                    // holding the same ICloneable instance receives this same copy
                                    // rather than a second one.
                                    object Newvalue = (value as ICloneable).Clone();
                                    item.SetValue(NewObject, Newvalue);
                                    if (!Analyse.ContainsKey(value))
                                    {
                                        Analyse.Add(value, Newvalue);
                                    }
                                }
                            }
                            else
                            {
                                // Any other class goes through the full reflective copy of its own
                                // fields, using the same table.
                                item.SetValue(NewObject, StaticClone(Analyse, value));
                            }
                        }
                    }
                } 
                #endregion
                // For arrays, lists and dictionaries this is the filled collection; for other
                // objects it is the new instance with every copyable field assigned.
                return NewObject;
            }
        }

        #endregion        

        #region IComparable Membres

        /// <summary>
        /// Starts from an empty table. The sign of the result gives the order: negative when this
        /// object sorts first, 0 when equal, positive otherwise.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            return StaticCompareTo(this, obj);
        }
      
        /// <summary>
        /// Used by the recursion for nested IAutoObject values, so an override can change how its
        /// own type compares while passing the shared table along.
        /// </summary>
        public virtual int CompareTo(Hashtable Analyse, object obj)
        {
            return StaticCompareTo(Analyse, this, obj);
        }

        /// <summary>
        /// One-shot entry point for two arbitrary objects, with a fresh table for the visited set.
        /// </summary>
        public static int StaticCompareTo(object Obj1, object Obj2)
        {
            Hashtable Analyse = new Hashtable();
            return StaticCompareTo(Analyse, Obj1, Obj2);
        }

        /// <summary>
        /// Returns 0 when equal, otherwise the sign of the first difference found: counts, then
        /// elements or entries, then fields in declaration order from the most derived type.
        /// </summary>
        public static int StaticCompareTo(Hashtable Analyse, object Obj1, object Obj2)
        {
            // Obj1 is registered before anything is compared, so reaching it again on a cycle
            // counts as equal; the same holds for any object already compared, even against a
            // different partner.
            if (Analyse.ContainsKey(Obj1))
            {
                return 0;
            }
            // Only the presence of the key matters; the stored 0 is never read.
            Analyse.Add(Obj1, 0);
            int result = 0, resultintern = 0;
            #region Determination du type du passage
            // Null sorts first: StaticCompareTo(x, null) gives 1 and StaticCompareTo(null, x)
            // gives -1 for any non-null x.
            if (Obj1 == null || Obj2 == null)
            {
                if (Obj1 == Obj2)
                {
                    return 0;
                }
                else
                {
                    if (Obj1 == null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
            }
            // Runtime types must match exactly, so a derived instance and a base instance are
            // never compared field by field, only by their type names.
            if (Obj1.GetType() != Obj2.GetType())
            {
                // Objects of different runtime types are ordered by the full names of their types.
                return Obj1.GetType().ToString().CompareTo(Obj2.GetType().ToString());
            } 

            #endregion
            //Type-Type que peut se transmettre l'appelé
            Type VarType = Obj2.GetType();
            #region IList & IDictionary
            // Both objects are known to share one runtime type here, so casting Obj1 to the same
            // interface as Obj2 cannot fail.
            if (Obj2 is IEnumerable)
            {
                IEnumerable ListToclone = (IEnumerable)Obj2;
                if (Obj2 is IList)
                {
                    // i indexes Obj1's list in step with the enumeration of Obj2, which works
                    // because both lists have been checked to have the same count.
                    int i = 0;
                    IList NewList = (IList)Obj1;

                    // A longer list sorts after a shorter one, whatever the elements.
                    if (NewList.Count > (Obj2 as IList).Count)
                    {
                        resultintern = 1;
                        goto end;
                    }
                    else if (NewList.Count < (Obj2 as IList).Count)
                    {
                        resultintern = -1;
                        goto end;
                    }

                    #region Boucle IList
                    // Elements are compared pairwise by position; the first pair that differs
                    // decides the result, as with a dictionary order on words.
                    foreach (object Item in ListToclone)
                    {
                        if (NewList[i] == null && Item != null)
                    { 
                            resultintern = -1;
                            goto end;
                        }
                        if (NewList[i] != null && Item == null)
                        {
                            resultintern = 1;
                            goto end;
                        }

                        // A pair in which both elements are null counts as equal, and the loop
                        // simply moves on to the next index.
                        if (!(NewList[i] == null && Item == null))
                        {
                            Type ItemType = Item.GetType();
                            if (Item is IAutoObject)
                            {
                                if (Analyse.ContainsKey(NewList[i]))
                                {
                                    resultintern = 0;
                                    goto end;
                                }
                                else
                                {
                                    resultintern = (NewList[i] as IAutoObject).CompareTo(Analyse, Item);
                                    if (!Analyse.ContainsKey(NewList[i]))
                                    {
                                        Analyse.Add(NewList[i], 0);
                                    }
                                }
                            }
                            else
                            {
                                // A top-level value type is compared as a double; for example, 3
                                // against 5 gives j = 3 and k = 5, so resultintern becomes -1.
                                if (ItemType.IsValueType && !ItemType.IsNested)
                                {
                                    double j = Convert.ToDouble(NewList[i]), k = Convert.ToDouble(Item);
                                    if (j > k)
                                    {
                                        resultintern = 1;
                                        goto end;
                                    }
                                    else if (j < k)
                                    {
                                        resultintern = -1;
                                        goto end;
                                    }
                                }
                                else
                                {
                                    if (Item is string)
                                    {
                                        // string.CompareTo is culture-sensitive, so the order of
                                        // two strings follows the current culture rather than raw
                                        // character codes.
                                        resultintern = (NewList[i] as string).CompareTo(Item);
                                    }
                                    else if (Item is IEnumerable)
                                    {
                                        resultintern = StaticCompareTo(Analyse, NewList[i], Item);
                                    }
                                    else if (Item is IComparable)
                                    {
                                        if (Analyse.ContainsKey(NewList[i]))
                                        {
                                            resultintern = 0;
                                            goto end;
                                        }
                                        else
                                        {
                                            resultintern = (NewList[i] as IComparable).CompareTo(Item);
                                            if (!Analyse.ContainsKey(NewList[i]))
                                            {
                                                Analyse.Add(NewList[i], 0);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        resultintern = StaticCompareTo(Analyse, NewList[i], Item);
                                    }
                                }
                            }
                            // A nested comparison that returns any non-zero value ends the whole
                            // comparison with that value, which can be larger than 1 in magnitude.
                            if (resultintern != 0)
                            {
                                goto end;
                            }
                        }

                        i++;
                    }
                #endregion                    
                }
                else if (Obj2 is IDictionary)
                {
                    // Any exception while comparing dictionaries, such as a key missing from Obj1,
                    // makes the result 1.
                    try
                    {
                        IDictionary NewDictionary = (IDictionary)Obj1;

                        // Counts are compared first; for example, three entries against two gives
                        // 1 before any value is looked at.
                        if (NewDictionary.Count > (Obj2 as IDictionary).Count)
                        {
                            resultintern = 1;
                            goto end;
                        }
                        else if (NewDictionary.Count < (Obj2 as IDictionary).Count)
                        {
                            resultintern = -1;
                            goto end;
                        }

                        foreach (DictionaryEntry Item in (IDictionary)Obj2)
                        {
                            // Entries are matched by key, not by position, so two dictionaries
                            // with the same entries in a different order compare as equal.
                            object Value = NewDictionary[Item.Key];

                            // A key missing from Obj1 reads as null through the IDictionary
                            // indexer, so it takes this branch whenever Obj2 holds a non-null
                            // value for that key.
                            if (Value == null && Item.Value != null)
                            {
                                resultintern = -1;
                                goto end;
                            }
                            if (Value != null && Item.Value == null)
                            {
                                resultintern = 1;
                                goto end;
                            }
                            if (!(Value == null && Item.Value == null))
                            {
                                // The branch for each entry is chosen by Obj1's value, while the
                                // entries themselves come from enumerating Obj2.
                                Type ItemType = Value.GetType();
                                if (Value is IAutoObject)
                                {
                                    if (Analyse.ContainsKey(Value))
                                    {
                                        resultintern = 0;
                                        goto end;
                                    }
                                    else
                                    {
                                        resultintern = (Value as IAutoObject).CompareTo(Analyse, Item.Value);
                                        if (!Analyse.ContainsKey(Value))
                                        {
                                            Analyse.Add(Value, 0);
                                        }
                                    }
                                }
                                else
                                {
                                    if (ItemType.IsValueType && !ItemType.IsNested)
                                    {
                                        // Converting both values to double lets different numeric
                                        // boxes of one type compare by size; for example, 2.5
                                        // against 2.0 gives 1.
                                        double j = Convert.ToDouble(Value), k = Convert.ToDouble(Item.Value);
                                        if (j > k)
                                        {
                                            resultintern = 1;
                                            goto end;
                                        }
                                        else if (j < k)
                                        {
                                            resultintern = -1;
                                            goto end;
                                        }
                                    }
                                    else
                                    {
                                        if (Value is string)
                                        {
                                            resultintern = (Value as string).CompareTo(Item.Value);
                                        }
                                        else if (Value is IEnumerable)
                                        {
                                            resultintern = StaticCompareTo(Analyse, Value, Item.Value);
                                        }
                                        else if (Value is IComparable)
                                        {
                                            if (Analyse.ContainsKey(Value))
                                            {
                                                resultintern = 0;
                                                goto end;
                                            }
                                            else
                                            {
                                                resultintern = (Value as IComparable).CompareTo(Item.Value);
                                                if (!Analyse.ContainsKey(Value))
                                                {
                                                    Analyse.Add(Value, 0);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            resultintern = StaticCompareTo(Analyse, Value, Item.Value);
                                        }
                                    }
                                }
                                if (resultintern != 0)
                                {
                                    goto end;
                                }
                            }
                        }
                    }
                    catch
                    {
                        // The catch gives 1 for any exception thrown by the dictionary or by a
                        // nested comparison made inside this block.
                        resultintern = 1;
                        goto end;
                    }                    
                }
              
            }
            #endregion
            // Lists and dictionaries fall through to here as well when all their contents match,
            // but their field list is empty.
            List<System.Reflection.FieldInfo> Membres = ReturnAllMembre(VarType);
            #region Boucle Membre classique
            // Fields are visited most derived type first, then each base type in turn, so a
            // difference in a derived field decides the result before any base field is looked at.
            foreach (System.Reflection.FieldInfo item in Membres)
            {
                Object value1 = item.GetValue(Obj1);
                Object value2 = item.GetValue(Obj2);
                // A null field sorts before a non-null one, as for whole objects.
                if (value1 == null && value2 != null)
                {
                    resultintern = -1;
                    goto end;
                }
                if (value1 != null && value2 == null)
                {
                    resultintern = 1;
                    goto end;
                }

                if (!(value1 == null && value2 == null))
                {
                    Type ItemType = value1.GetType();
                    if (value1 is IAutoObject)
                    {
                        // This field's object was already compared elsewhere in this call, so it
                        // counts as equal and the next field is examined.
                        if (Analyse.ContainsKey(value1))
                        {
                            resultintern = 0;
                            continue;
                        }
                        else
                        {
                            // The visited table is passed on, so a cycle that passes through
                            // this field is detected.
                            resultintern = (value1 as IAutoObject).CompareTo(Analyse, value2);
                            if (!Analyse.ContainsKey(value1))
                            {
                                Analyse.Add(value1, 0);
                            }
                        }
                    }
                    else
                    {
                        // Chars, DateTimes and structs that are not IConvertible, such as a colour
                        // or a point, use their own CompareTo or Equals instead of being converted
                        // to double.
                        if (ItemType.IsValueType && !ItemType.IsNested && (!(value1 is IConvertible) || value1 is char || value1 is DateTime))
                        {
                            // A value with no order (a colour, a point, a handle) is only equal or not.
                            resultintern = value1 is IComparable ? (value1 as IComparable).CompareTo(value2) : (value1.Equals(value2) ? 0 : 1);
                        }
                        else if (ItemType.IsValueType && !ItemType.IsNested)
                        {
                            // Numeric fields compare by size; for example, a value of 10 against 7
                            // gives i = 10 and j = 7, so the result is 1.
                            double i = Convert.ToDouble(value1), j = Convert.ToDouble(value2);
                            if (i > j)
                            {
                                resultintern = 1;
                                goto end;
                            }
                            else if (i < j)
                            {
                                resultintern = -1;
                                goto end;
                            }
                        }

                        else
                        {
                            if (value1 is string)
                            {
                                // For string fields the sign follows string.CompareTo, so its
                                // magnitude may exceed 1.
                                resultintern = (value1 as string).CompareTo(value2);
                            }
                            else if (value1 is IEnumerable)
                            {
                                // Non-empty lists and dictionaries recurse with the shared table,
                                // so a cycle that runs through a collection field also ends.
                                if (value1 is IList)
                                {
                                    // Two empty lists count as equal without recursing; the cast
                                    // assumes value2 is also a list.
                                    if ((value1 as IList).Count != 0 || (value2 as IList).Count != 0)
                                    {
                                        resultintern = StaticCompareTo(Analyse, value1, value2);
                                    }
                                }
                                else if (value1 is IDictionary && ((value1 as IDictionary).Count != 0 || (value2 as IDictionary).Count != 0))
                                {
                                    resultintern = StaticCompareTo(Analyse, value1, value2);
                                }
                            }
                            else if (value1 is IComparable)
                            {
                                // A reference object already compared in this call ends the
                                // comparison with 0.
                                if (Analyse.ContainsKey(value1))
                                {
                                    resultintern = 0;
                                    goto end;
                                }
                                else
                                {
                                    // IComparable objects other than strings and collections
                                    // decide their own order, without the reflective field walk.
                                    resultintern = (value1 as IComparable).CompareTo(value2);
                                    if (!Analyse.ContainsKey(value1))
                                    {
                                        Analyse.Add(value1, 0);
                                    }
                                }
                            }
                            else
                            {
                                resultintern = StaticCompareTo(Analyse, value1, value2);
                            }
                        }
                    }
                    // The first field that differs decides the result, and the later fields are
                    // not read.
                    if (resultintern != 0)
                    {
                        goto end;
                    }
                }

            } 
            #endregion
            // Reached only when every field matches, so result is still 0.
            return result;
            // Every early exit lands here, returning the value set by the step that found the
            // difference.
            end:
            return resultintern;
        }

        /// <summary>
        /// Collects instance fields of every kind, walking the whole base chain; a type in
        /// System.Collections or a namespace below it contributes nothing, and neither do its base
        /// types.
        /// </summary>
        private static List<System.Reflection.FieldInfo> ReturnAllMembre(Type type)
        {
            // The list is built again on each call, so there is no cache of field lists by type.
            List<System.Reflection.FieldInfo> tmp = new List<System.Reflection.FieldInfo>();
            // Namespace is null for a type with no namespace (and, under Mono, for an array of a
            // nested type such as DataSetSorter.Descriptor[]): it counts as no namespace.
            string[] NameSpace = (type.Namespace ?? "").Split('.');
            #region ToolBox
            // For List<int>, Namespace is System.Collections.Generic, which splits into System,
            // Collections and Generic, so the list contributes no fields. A namespace that is
            // exactly System.Collections splits into two parts and is caught by the same test.
            if (NameSpace.Length > 1 && NameSpace[0] == "System" && NameSpace[1] == "Collections")
            {
                return tmp;
            }

            // DeclaredOnly makes each level list only its own fields; private fields of a base
            // type are only reachable this way, by walking up through BaseType.
            BindingFlags Flag = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly;

            tmp.AddRange(type.GetFields(Flag));
            #endregion
            // The walk stops at a type whose BaseType is null, such as object, which adds no
            // fields of its own.
            if (type.BaseType != null)
            {
                tmp.AddRange(ReturnAllMembre(type.BaseType));
            }
            // The order is the derived type's fields first, then each base class in turn, which is
            // the field order both the copy and the comparison follow.
            return tmp;
        }

        #endregion
    }
}
