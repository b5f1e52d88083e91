using System;
using System.Linq;

namespace OctaneUI
{
  /**
   * Interface to be inherited by classes featuring access to ApiItem.
   * ApiItem is a common interface for API entities which can be classified as items.
   * Examples of classes inheriting from ApiItem: ApiFolder, ApiJoinNodes, ApiNodeGraph, ApiNodeSystem,
   * ApiRenderEngine, ApiScene, ApiDayLight, ApiFrameBuffer, ApiImage, ApiItemArray, ApiKernel, ApiNestedArray
   */
  class OctaneItem
  {
    /// <summary>
    /// Raw handle to the native item. It is set once in the constructor and every member passes it
    /// unchanged to the native layer.
    /// </summary>
    private IntPtr _apiItem;

    /// <summary>
    /// Wraps an existing native item and does not create one. A zero handle is rejected here, so
    /// every native call made through this wrapper gets a non-zero pointer.
    /// </summary>
    internal OctaneItem(IntPtr apiItem)
    {
      if (apiItem == IntPtr.Zero)
      {
        // Lookups that may return zero (ToGraph, ToNode, GraphOwner, PinOwner) check the pointer
        // first and return null, so they never reach this throw.
        throw new ArgumentNullException("apiItem");
      }
      _apiItem = apiItem;
    }

    /// <summary>
    /// Lets other wrappers pass this item's handle to native calls, as CopyAttrFrom does with the
    /// source item.
    /// </summary>
    internal IntPtr IntPtr { get { return _apiItem; } }

    /**
     * Destroys this item.
     */
    internal void Destroy()
    {
      // Frees the native item. The wrapper keeps its handle afterwards, so callers must not use
      // this object once it has been destroyed.
      OctanePlugin.ApiItem_Destroy(this._apiItem);
    }

    /**
     * Get name of item.
     */
    internal string Name
    {
      get
      {
        IntPtr str = OctanePlugin.ApiItem_Name(_apiItem);
        // PtrToStringAnsi copies the null-terminated ANSI text into a managed string. A zero
        // pointer gives null.
        return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(str);
      }
      set
      {
        OctanePlugin.ApiItem_SetName(_apiItem, value);
      }
    }

    /**
     * Get position of item.
     */
    internal OctaneFloat2 Position
    {
      get
      {
        OctaneFloat2 ret;
        // The native side fills the out struct, so the returned position is a copy. Changing it
        // has no effect until it is assigned back through the setter.
        OctanePlugin.ApiItem_Position(_apiItem, out ret);
        return ret;
      }
      set
      {
        OctanePlugin.ApiItem_SetPosition(_apiItem, value);
      }
    }

    /**
     * Get time stamp of item in seconds (locale time since epoch).
     */
    internal float Time
    {
      get
      {
        return OctanePlugin.ApiItem_Time(_apiItem);
      }
    }

    /**
     * Get output pin type from this item. This method is used for node-linkers to find the value of the input
     * node resolved recursively from these nodes.
     */
    internal NodePinType OutType
    {
      get
      {
        return OctanePlugin.ApiItem_OutType(_apiItem);
      }
    }

    /**
     * Collect dependency tree from this item.
     * Note: The approach is lazy, thus array can contain items which are not actually in the tree.
     */
    internal OctaneItem[] CollectItemTree()
    {
      // The native array is created empty. CollectItemTree then fills it, and GetItemArray wraps
      // each handle.
      IntPtr itemArray = OctanePlugin.ApiItemArray_Create();
      OctanePlugin.ApiItem_CollectItemTree(IntPtr, itemArray);
      // Because collection is lazy, the result can include items that are not really in the tree.
      // Callers must not treat every entry as connected. The handles are copied, so the native
      // array is deleted before returning.
      OctaneItem[] items = GetItemArray(itemArray);
      OctanePlugin.ApiItemArray_Delete(itemArray);
      return items;
    }

    /**
     * Delete node linker items in input links which are not connected.
     */
    internal void DeleteUnconnectedItems()
    {
      OctanePlugin.ApiItem_DeleteUnconnectedItems(IntPtr);
    }

    /**
     * Return the current version of the apiItem. If the contents of the item changes the version
     * also changes.
     */
    internal UInt32 Version
    {
      get
      {
        return OctanePlugin.ApiItem_Version(_apiItem);
      }
    }

    /**
     * Plugin can store arbitrary pointers here.
     */
    internal IntPtr PluginData
    {
      get
      {
        return OctanePlugin.ApiItem_PluginData(_apiItem);
      }
      set
      {
        OctanePlugin.ApiItem_SetPluginData(_apiItem, value);
      }
    }

    /**
     * Return true if item is a graph, i.e Operator.ID.GRAPH or Operator.ID.NODEGRAPH.
     */
    internal bool IsGraph
    {
      get
      {
        return OctanePlugin.ApiItem_IsGraph(_apiItem);
      }
    }

    /**
     * Return true if item is a node.
     */
    internal bool IsNode
    {
      get
      {
        return OctanePlugin.ApiItem_IsNode(_apiItem);
      }
    }

    /**
     * Return true if item is a linker.
     */
    internal bool IsLinker
    {
      get
      {
        return OctanePlugin.ApiItem_IsLinker(_apiItem);
      }
    }

    /**
     * Return true if item is an input linker.
     */
    internal bool IsInputLinker
    {
      get
      {
        return OctanePlugin.ApiItem_IsInputLinker(_apiItem);
      }
    }

    /**
     * Return true if item is an output linker.
     */
    internal bool IsOutputLinker
    {
      get
      {
        return OctanePlugin.ApiItem_IsOutputLinker(_apiItem);
      }
    }

    /**
     * Cast item pointer to an ApiNodeGraph pointer.
     * <br>
     * Other types of graphs can be derived.
     */
    internal OctaneNodeGraph ToGraph()
    {
      // The native cast returns zero when the item is not a graph. That is mapped to null, so
      // callers test the result instead of catching an exception.
      IntPtr ptr = OctanePlugin.ApiItem_ToGraph(_apiItem);
      if (ptr != IntPtr.Zero)
      {
        return new OctaneNodeGraph(ptr);
      }
      return null;
    }

    /**
     * Cast item pointer to an ApiNode pointer.
     */
    internal OctaneNode ToNode()
    {
      // A zero result means the item is not a node, and null is returned.
      IntPtr ptr = OctanePlugin.ApiItem_ToNode(_apiItem);
      if (ptr != IntPtr.Zero)
      {
        return new OctaneNode(ptr);
      }
      return null;
    }

    /**
     * Returns true if item has an owner, which is either an output pin or a graph.
     */
    internal bool HasOwner
    {
      get
      {
        return OctanePlugin.ApiItem_HasOwner(_apiItem);
      }
    }

    /**
     * Returns true if this item's owner is a graph.
     */
    internal bool GraphOwned
    {
      get
      {
        return OctanePlugin.ApiItem_GraphOwned(_apiItem);
      }
    }

    /**
     * Returns true if this item's owner is an output pin.
     */
    internal bool PinOwned
    {
      get
      {
        return OctanePlugin.ApiItem_PinOwned(_apiItem);
      }
    }

    /**
     * Returns the graph this item resides in if this item is graph owned.
     */
    internal OctaneNodeGraph GraphOwner
    {
      get
      {
        // Zero when the item is not graph owned. Callers get null in that case.
        IntPtr ptr = OctanePlugin.ApiItem_GraphOwner(_apiItem);
        if (ptr != IntPtr.Zero)
        {
          return new OctaneNodeGraph(ptr);
        }
        return null;
      }
    }

    /**
     * Returns a parent node if this item is a pin owned item.
     */
    internal OctaneNode PinOwner(out UInt32 pinIx)
    {
      // pinIx receives the index of the owner's pin. A zero result, for an item with no pin
      // owner, gives null.
      IntPtr ptr = OctanePlugin.ApiItem_PinOwner(_apiItem, out pinIx);
      if (ptr != IntPtr.Zero)
      {
        return new OctaneNode(ptr);
      }
      return null;
    }

    /**
     * Returns how many attributes this item has.
     */
    internal UInt32 AttrCount
    {
      get
      {
        return OctanePlugin.ApiItem_AttrCount(_apiItem);
      }
    }

    /**
     * Check if item has an attribute defined by id.
     */
    internal bool HasAttr(AttributeId id)
    {
      return OctanePlugin.ApiItem_HasAttr(_apiItem, id);
    }

    /**
     * Check if item has an attribute defined by name.
     */
    internal bool HasAttr(string name)
    {
      return OctanePlugin.ApiItem_HasAttr(_apiItem, name);
    }

    /**
     *  Find attribute with id and return its index.
     */
    internal bool HasAttr(AttributeId id, out UInt32 foundIndex)
    {
      // The return value tells whether the attribute was found. foundIndex is only meaningful when
      // it returns true.
      return OctanePlugin.ApiItem_FindAttr(_apiItem, id, out foundIndex);
    }

    /**
     *  Find attribute with name and return its index.
     */
    internal bool HasAttr(string name, out UInt32 foundIndex)
    {
      return OctanePlugin.ApiItem_FindAttr(_apiItem, name, out foundIndex);
    }

    /**
     * Get id of an attribute defined by name.
     */
    internal AttributeId AttrId(string name)
    {
      return OctanePlugin.ApiItem_AttrId(_apiItem, name);
    }

    /**
     * Get id of an attribute defined by index.
     */
    internal AttributeId AttrId(UInt32 index)
    {
      return OctanePlugin.ApiItem_AttrIdIx(_apiItem, index);
    }

    /**
     * Get name of an attribute defined by id.
     */
    internal String AttrName(AttributeId id)
    {
      // The attribute name may come back as a zero pointer, and that becomes null rather than an
      // empty string.
      IntPtr ptr = OctanePlugin.ApiItem_AttrName(_apiItem, id);
      if (ptr != IntPtr.Zero)
      {
        return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ptr);
      }
      return null;
    }

    /**
     * Get name of an attribute defined by index.
     */
    internal String AttrName(UInt32 index)
    {
      IntPtr ptr = OctanePlugin.ApiItem_AttrNameIx(_apiItem, index);
      if (ptr != IntPtr.Zero)
      {
        return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ptr);
      }
      return null;
    }

    /**
     * Get type of an attribute defined by id.
     */
    internal AttributeType AttrType(AttributeId id)
    {
      return OctanePlugin.ApiItem_AttrType(_apiItem, id);
    }

    /**
     * Get type of an attribute defined by name.
     */
    internal AttributeType AttrType(string attrName)
    {
      return OctanePlugin.ApiItem_AttrType(_apiItem, attrName);
    }

    /**
     * Get type of an attribute defined by index.
     */
    internal AttributeType AttrType(UInt32 index)
    {
      return OctanePlugin.ApiItem_AttrTypeIx(_apiItem, index);
    }

    /**
     * Get attribute info defined by id.
     */
    internal AttributeInfo AttrInfo(AttributeId id)
    {
      // The native struct is copied into a managed value by PtrToStructure. The returned
      // AttributeInfo is a snapshot and does not follow later native changes.
      IntPtr ptr = OctanePlugin.ApiItem_AttrInfo(_apiItem, id);
      OctanePlugin.ApiAttributeInfo attrInfo = (OctanePlugin.ApiAttributeInfo)System.Runtime.InteropServices.Marshal.PtrToStructure(ptr, typeof(OctanePlugin.ApiAttributeInfo));
      return new AttributeInfo(attrInfo);
    }

    /**
     * Get attribute info defined by name.
     */
    internal AttributeInfo AttrInfo(string attrName)
    {
      IntPtr ptr = OctanePlugin.ApiItem_AttrInfo(_apiItem, attrName);
      OctanePlugin.ApiAttributeInfo attrInfo = (OctanePlugin.ApiAttributeInfo)System.Runtime.InteropServices.Marshal.PtrToStructure(ptr, typeof(OctanePlugin.ApiAttributeInfo));
      return new AttributeInfo(attrInfo);
    }

    /**
     * Get attribute info defined by index.
     */
    internal AttributeInfo AttrInfo(UInt32 index)
    {
      IntPtr ptr = OctanePlugin.ApiItem_AttrInfoIx(_apiItem, index);
      OctanePlugin.ApiAttributeInfo attrInfo = (OctanePlugin.ApiAttributeInfo)System.Runtime.InteropServices.Marshal.PtrToStructure(ptr, typeof(OctanePlugin.ApiAttributeInfo));
      return new AttributeInfo(attrInfo);
    }

    /**
     * Check if item has a dirty attribute which is not evaluated yet.
     * <br>
     * Note: This also returns true when IN_LINKER_GRAPH is dirty while it actually has no effect.
     * This is to improve performance when dependence on certain pins is not known.
     */
    internal bool AttrAreDirty
    {
      get
      {
        // Can return true even when only IN_LINKER_GRAPH is dirty, so true does not mean that a
        // visible value has changed.
        return OctanePlugin.ApiItem_AttrAreDirty(IntPtr);
      }
    }

    /**
     * Check if attribute with id is dirty.
     */
    internal bool IsDirtyAttr(AttributeId id)
    {
      return OctanePlugin.ApiItem_IsDirtyAttr(IntPtr, id);
    }

    /**
     * Check if attribute with name is dirty.
     */
    internal bool IsDirtyAttr(string attrName)
    {
      return OctanePlugin.ApiItem_IsDirtyAttr(IntPtr, attrName);
    }

    /**
     * Check if attribute with index is dirty.
     */
    internal bool IsDirtyAttr(UInt32 index)
    {
      return OctanePlugin.ApiItem_IsDirtyAttrIx(IntPtr, index);
    }

    /**
     * <pre>
     * Copy attribute 'srcId' from 'srcItem' to this item and make it defined by 'destId'.
     * <br>
     * Note: Only an internal value, such as 'int_value', 'float_value', 'float3_value', 'int_array_value'
     * etc are copied. Pins, such as IN_TEXTURE, IN_GRAPH etc are not copied but the value of
     * IN_LINKER_GRAPH is copied into this item's own linker node.
     * </pre>
     */
    internal void CopyAttrFrom(AttributeId destId, OctaneItem srcItem, AttributeId srcId, bool evaluate = true)
    {
      // Only internal values are copied. Pin connections stay as they are on this item, apart from
      // IN_LINKER_GRAPH, whose value goes into this item's own linker node.
      OctanePlugin.ApiItem_CopyAttrFrom(IntPtr, destId, srcItem.IntPtr, srcId, evaluate);
    }

    /**
     * <pre>
     * Copy attribute 'srcAttrName' from 'srcItem' to this item and make it defined by 'destId'.
     * <br>
     * Note: Only an internal value, such as 'int_value', 'float_value', 'float3_value', 'int_array_value'
     * etc are copied. Pins, such as IN_TEXTURE, IN_GRAPH etc are not copied but the value of
     * IN_LINKER_GRAPH is copied into this item's own linker node.
     * </pre>
     */
    internal void CopyAttrFrom(AttributeId destId, OctaneItem srcItem, string srcAttrName, bool evaluate = true)
    {
      OctanePlugin.ApiItem_CopyAttrFrom(IntPtr, destId, srcItem.IntPtr, srcAttrName, evaluate);
    }

    /**
     * <pre>
     * Copy attribute 'srcAttrIx' from 'srcItem' to this item and make it defined by 'destId'.
     * <br>
     * Note: Only an internal value, such as 'int_value', 'float_value', 'float3_value', 'int_array_value'
     * etc are copied. Pins, such as IN_TEXTURE, IN_GRAPH etc are not copied but the value of
     * IN_LINKER_GRAPH is copied into this item's own linker node.
     * </pre>
     */
    internal void CopyAttrFrom(AttributeId destId, OctaneItem srcItem, UInt32 srcAttrIx, bool evaluate = true)
    {
      OctanePlugin.ApiItem_CopyAttrFromIx(IntPtr, destId, srcItem.IntPtr, srcAttrIx, evaluate);
    }

    /**
     * <pre>
     * Copy attributes from 'srcItem' to this item.
     * <br>
     * Note: Only internal values, such as 'int_value', 'float_value', 'float3_value', 'int_array_value'
     * etc are available. Pins, such as IN_TEXTURE, IN_GRAPH etc are not copied but the value of
     * IN_LINKER_GRAPH is copied into this item's own linker node.
     * </pre>
     */
    internal void CopyAttrFrom(OctaneItem srcItem, bool evaluate = true)
    {
      // Copies all internal values from srcItem. srcItem must be non-null, because its handle is
      // read before the native call.
      OctanePlugin.ApiItem_CopyAttrFrom(IntPtr, srcItem.IntPtr, evaluate);
    }

    /**
     * Clears all attributes from this item.
     */
    internal void ClearAllAttr(bool evaluate)
    {
      // evaluate has no default here, unlike ClearAttr, so callers must decide explicitly whether
      // to re-evaluate.
      OctanePlugin.ApiItem_ClearAllAttr(IntPtr, evaluate);
    }

    /**
     * Reset attribute to its default value (if no default value exists then type specific
     * 'empty' or 'zero' value).
     */
    internal void ClearAttr(AttributeId id, bool evaluate = true)
    {
      // An attribute with no default value is reset to the empty or zero value for its type.
      OctanePlugin.ApiItem_ClearAttr(IntPtr, id, evaluate);
    }

    /**
     * Reset attribute to its default value (if no default value exists then type specific
     * 'empty' or 'zero' value).
     */
    internal void ClearAttr(string name, bool evaluate = true)
    {
      OctanePlugin.ApiItem_ClearAttr(IntPtr, name, evaluate);
    }

    /**
     * Reset attribute to its default value (if no default value exists then type specific
     * 'empty' or 'zero' value).
     */
    internal void ClearAttr(UInt32 index, bool evaluate = true)
    {
      OctanePlugin.ApiItem_ClearAttrIx(IntPtr, index, evaluate);
    }

    /**
     * Get attribute with id.
     */
    internal bool GetBool(AttributeId id)
    {
      bool value;
      // The native call fills value. The getter does not report whether the attribute exists, so
      // check with HasAttr first when that matters.
      OctanePlugin.ApiItem_Get(_apiItem, id, out value);
      return value;
    }

    /**
     * Get attribute with name.
     */
    internal bool GetBool(string name)
    {
      bool value;
      OctanePlugin.ApiItem_Get(_apiItem, name, out value);
      return value;
    }

    /**
     * Get attribute with index.
     */
    internal bool GetBool(UInt32 index)
    {
      bool value;
      OctanePlugin.ApiItem_GetIx(_apiItem, index, out value);
      return value;
    }

    /**
     * Set attribute with id.
     */
    internal void Set(AttributeId id, bool value, bool evaluate = true)
    {
      // With evaluate true the item is re-evaluated after this set. Passing false lets several
      // sets be grouped and followed by a single Evaluate call.
      OctanePlugin.ApiItem_Set(_apiItem, id, value, evaluate);
    }

    /**
     * Set attribute with name.
     */
    internal void Set(string name, bool value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, name, value, evaluate);
    }

    /**
     * Set attribute with index.
     */
    internal void Set(UInt32 index, bool value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_SetIx(_apiItem, index, value, evaluate);
    }

    /**
     * Get attribute with id.
     */
    internal Int32 GetInt(AttributeId id)
    {
      Int32 value;
      OctanePlugin.ApiItem_Get(_apiItem, id, out value);
      return value;
    }

    /**
     * Get attribute with name.
     */
    internal Int32 GetInt(string name)
    {
      Int32 value;
      OctanePlugin.ApiItem_Get(_apiItem, name, out value);
      return value;
    }

    /**
     * Get attribute with index.
     */
    internal Int32 GetInt(UInt32 index)
    {
      Int32 value;
      OctanePlugin.ApiItem_GetIx(_apiItem, index, out value);
      return value;
    }

    /**
     * Set attribute with id.
     */
    internal void Set(AttributeId id, Int32 value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, id, value, evaluate);
    }

    /**
     * Set attribute with name.
     */
    internal void Set(string name, Int32 value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, name, value, evaluate);
    }

    /**
     * Set attribute with index.
     */
    internal void Set(UInt32 index, Int32 value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_SetIx(_apiItem, index, value, evaluate);
    }

    /**
     * Get attribute with id.
     */
    internal OctaneInt2 GetInt2(AttributeId id)
    {
      OctaneInt2 value;
      OctanePlugin.ApiItem_Get(_apiItem, id, out value);
      return value;
    }

    /**
     * Get attribute with name.
     */
    internal OctaneInt2 GetInt2(string name)
    {
      OctaneInt2 value;
      OctanePlugin.ApiItem_Get(_apiItem, name, out value);
      return value;
    }

    /**
     * Get attribute with index.
     */
    internal OctaneInt2 GetInt2(UInt32 index)
    {
      OctaneInt2 value;
      OctanePlugin.ApiItem_GetIx(_apiItem, index, out value);
      return value;
    }

    /**
     * Set attribute with id.
     */
    internal void Set(AttributeId id, OctaneInt2 value, bool evaluate = true)
    {
      // The struct goes by ref, but value is the caller's copy, so nothing written back by the
      // native side reaches the caller.
      OctanePlugin.ApiItem_Set(_apiItem, id, ref value, evaluate);
    }

    /**
     * Set attribute with name.
     */
    internal void Set(string name, OctaneInt2 value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, name, ref value, evaluate);
    }

    /**
     * Set attribute with index.
     */
    internal void Set(UInt32 index, OctaneInt2 value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_SetIx(_apiItem, index, ref value, evaluate);
    }

    /**
     * Get attribute with id.
     */
    internal OctaneInt3 GetInt3(AttributeId id)
    {
      OctaneInt3 value;
      OctanePlugin.ApiItem_Get(_apiItem, id, out value);
      return value;
    }

    /**
     * Get attribute with name.
     */
    internal OctaneInt3 GetInt3(string name)
    {
      OctaneInt3 value;
      OctanePlugin.ApiItem_Get(_apiItem, name, out value);
      return value;
    }

    /**
     * Get attribute with index.
     */
    internal OctaneInt3 GetInt3(UInt32 index)
    {
      OctaneInt3 value;
      OctanePlugin.ApiItem_GetIx(_apiItem, index, out value);
      return value;
    }

    /**
     * Set attribute with id.
     */
    internal void Set(AttributeId id, OctaneInt3 value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, id, ref value, evaluate);
    }

    /**
     * Set attribute with name.
     */
    internal void Set(string name, OctaneInt3 value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, name, ref value, evaluate);
    }

    /**
     * Set attribute with index.
     */
    internal void Set(UInt32 index, OctaneInt3 value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_SetIx(_apiItem, index, ref value, evaluate);
    }

    /**
     * Get attribute with id.
     */
    internal OctaneInt4 GetInt4(AttributeId id)
    {
      OctaneInt4 value;
      OctanePlugin.ApiItem_Get(_apiItem, id, out value);
      return value;
    }

    /**
     * Get attribute with name.
     */
    internal OctaneInt4 GetInt4(string name)
    {
      OctaneInt4 value;
      OctanePlugin.ApiItem_Get(_apiItem, name, out value);
      return value;
    }

    /**
     * Get attribute with index.
     */
    internal OctaneInt4 GetInt4(UInt32 index)
    {
      OctaneInt4 value;
      OctanePlugin.ApiItem_GetIx(_apiItem, index, out value);
      return value;
    }

    /**
     * Set attribute with id.
     */
    internal void Set(AttributeId id, OctaneInt4 value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, id, ref value, evaluate);
    }

    /**
     * Set attribute with name.
     */
    internal void Set(string name, OctaneInt4 value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, name, ref value, evaluate);
    }

    /**
     * Set attribute with index.
     */
    internal void Set(UInt32 index, OctaneInt4 value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_SetIx(_apiItem, index, ref value, evaluate);
    }

    /**
     * Get attribute with id.
     */
    internal float GetFloat(AttributeId id)
    {
      float value;
      OctanePlugin.ApiItem_Get(_apiItem, id, out value);
      return value;
    }

    /**
     * Get attribute with name.
     */
    internal float GetFloat(string name)
    {
      float value;
      OctanePlugin.ApiItem_Get(_apiItem, name, out value);
      return value;
    }

    /**
     * Get attribute with index.
     */
    internal float GetFloat(UInt32 index)
    {
      float value;
      OctanePlugin.ApiItem_GetIx(_apiItem, index, out value);
      return value;
    }

    /**
     * Set attribute with id.
     */
    internal void Set(AttributeId id, float value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, id, value, evaluate);
    }

    /**
     * Set attribute with name.
     */
    internal void Set(string name, float value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, name, value, evaluate);
    }

    /**
     * Set attribute with index.
     */
    internal void Set(UInt32 index, float value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_SetIx(_apiItem, index, value, evaluate);
    }

    /**
     * Get attribute with id.
     */
    internal OctaneFloat2 GetFloat2(AttributeId id)
    {
      OctaneFloat2 value;
      OctanePlugin.ApiItem_Get(_apiItem, id, out value);
      return value;
    }

    /**
     * Get attribute with name.
     */
    internal OctaneFloat2 GetFloat2(string name)
    {
      OctaneFloat2 value;
      OctanePlugin.ApiItem_Get(_apiItem, name, out value);
      return value;
    }

    /**
     * Get attribute with index.
     */
    internal OctaneFloat2 GetFloat2(UInt32 index)
    {
      OctaneFloat2 value;
      OctanePlugin.ApiItem_GetIx(_apiItem, index, out value);
      return value;
    }

    /**
     * Set attribute with id.
     */
    internal void Set(AttributeId id, OctaneFloat2 value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, id, ref value, evaluate);
    }

    /**
     * Set attribute with name.
     */
    internal void Set(string name, OctaneFloat2 value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, name, ref value, evaluate);
    }

    /**
     * Set attribute with index.
     */
    internal void Set(UInt32 index, OctaneFloat2 value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_SetIx(_apiItem, index, ref value, evaluate);
    }

    /**
     * Get attribute with id.
     */
    internal OctaneFloat3 GetFloat3(AttributeId id)
    {
      OctaneFloat3 value;
      OctanePlugin.ApiItem_Get(_apiItem, id, out value);
      return value;
    }

    /**
     * Get attribute with name.
     */
    internal OctaneFloat3 GetFloat3(string name)
    {
      OctaneFloat3 value;
      OctanePlugin.ApiItem_Get(_apiItem, name, out value);
      return value;
    }

    /**
     * Get attribute with index.
     */
    internal OctaneFloat3 GetFloat3(UInt32 index)
    {
      OctaneFloat3 value;
      OctanePlugin.ApiItem_GetIx(_apiItem, index, out value);
      return value;
    }

    /**
     * Set attribute with id.
     */
    internal void Set(AttributeId id, OctaneFloat3 value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, id, ref value, evaluate);
    }

    /**
     * Set attribute with name.
     */
    internal void Set(string name, OctaneFloat3 value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, name, ref value, evaluate);
    }

    /**
     * Set attribute with index.
     */
    internal void Set(UInt32 index, OctaneFloat3 value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_SetIx(_apiItem, index, ref value, evaluate);
    }

    /**
     * Get attribute with id.
     */
    internal OctaneFloat4 GetFloat4(AttributeId id)
    {
      OctaneFloat4 value;
      OctanePlugin.ApiItem_Get(_apiItem, id, out value);
      return value;
    }

    /**
     * Get attribute with name.
     */
    internal OctaneFloat4 GetFloat4(string name)
    {
      OctaneFloat4 value;
      OctanePlugin.ApiItem_Get(_apiItem, name, out value);
      return value;
    }

    /**
     * Get attribute with index.
     */
    internal OctaneFloat4 GetFloat4(UInt32 index)
    {
      OctaneFloat4 value;
      OctanePlugin.ApiItem_GetIx(_apiItem, index, out value);
      return value;
    }

    /**
     * Set attribute with id.
     */
    internal void Set(AttributeId id, OctaneFloat4 value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, id, ref value, evaluate);
    }

    /**
     * Set attribute with name.
     */
    internal void Set(string name, OctaneFloat4 value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, name, ref value, evaluate);
    }

    /**
     * Set attribute with index.
     */
    internal void Set(UInt32 index, OctaneFloat4 value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_SetIx(_apiItem, index, ref value, evaluate);
    }

    /**
     * Get attribute with id.
     */
    internal OctaneMatrix GetMatrix(AttributeId id)
    {
      OctaneMatrix value;
      OctanePlugin.ApiItem_Get(_apiItem, id, out value);
      return value;
    }

    /**
     * Get attribute with name.
     */
    internal OctaneMatrix GetMatrix(string name)
    {
      OctaneMatrix value;
      OctanePlugin.ApiItem_Get(_apiItem, name, out value);
      return value;
    }

    /**
     * Get attribute with index.
     */
    internal OctaneMatrix GetMatrix(UInt32 index)
    {
      OctaneMatrix value;
      OctanePlugin.ApiItem_GetIx(_apiItem, index, out value);
      return value;
    }

    /**
     * Set attribute with id.
     */
    internal void Set(AttributeId id, OctaneMatrix value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, id, ref value, evaluate);
    }

    /**
     * Set attribute with name.
     */
    internal void Set(string name, OctaneMatrix value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, name, ref value, evaluate);
    }

    /**
     * Set attribute with index.
     */
    internal void Set(UInt32 index, OctaneMatrix value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_SetIx(_apiItem, index, ref value, evaluate);
    }

    /**
     * Get attribute with id.
     */
    internal String GetString(AttributeId id)
    {
      IntPtr value;
      // The native side returns a pointer to its string, or zero when there is none. Zero maps to
      // null, otherwise the text is copied into a managed string.
      OctanePlugin.ApiItem_Get(_apiItem, id, out value);
      if (value != IntPtr.Zero)
      {
        return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(value);
      }
      return null;
    }

    /**
     * Get attribute with name.
     */
    internal String GetString(string name)
    {
      IntPtr value;
      OctanePlugin.ApiItem_Get(_apiItem, name, out value);
      if (value != IntPtr.Zero)
      {
        return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(value);
      }
      return null;
    }

    /**
     * Get attribute with index.
     */
    internal String GetString(UInt32 index)
    {
      IntPtr value;
      OctanePlugin.ApiItem_GetIx(_apiItem, index, out value);
      if (value != IntPtr.Zero)
      {
        return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(value);
      }
      return null;
    }

    /**
     * Set attribute with id.
     */
    internal void Set(AttributeId id, String value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, id, value, evaluate);
    }

    /**
     * Set attribute with name.
     */
    internal void Set(string name, String value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, name, value, evaluate);
    }

    /**
     * Set attribute with index.
     */
    internal void Set(UInt32 index, String value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_SetIx(_apiItem, index, value, evaluate);
    }

    /**
     * Set attribute with id.
     */
    internal void Set(AttributeId id, Int32[] value, bool evaluate = true)
    {
      // The element count is passed as UIntPtr to match a native size argument. An empty array
      // passes 0, and a null array throws before the native call is made.
      OctanePlugin.ApiItem_Set(_apiItem, id, value, new UIntPtr((uint)value.Length), evaluate);
    }

    /**
     * Set attribute with id.
     */
    internal void Set(AttributeId id, OctaneInt2[] value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, id, value, new UIntPtr((uint)value.Length), evaluate);
    }

    /**
     * Set attribute with id.
     */
    internal void Set(AttributeId id, OctaneInt3[] value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, id, value, new UIntPtr((uint)value.Length), evaluate);
    }

    /**
     * Set attribute with id.
     */
    internal void Set(AttributeId id, OctaneInt4[] value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, id, value, new UIntPtr((uint)value.Length), evaluate);
    }

    /**
     * Set attribute with id.
     */
    internal void Set(AttributeId id, float[] value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, id, value, new UIntPtr((uint)value.Length), evaluate);
    }

    /**
     * Set attribute with id.
     */
    internal void Set(AttributeId id, OctaneFloat2[] value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, id, value, new UIntPtr((uint)value.Length), evaluate);
    }

    /**
     * Set attribute with id.
     */
    internal void Set(AttributeId id, OctaneFloat3[] value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, id, value, new UIntPtr((uint)value.Length), evaluate);
    }

    /**
     * Set attribute with id.
     */
    internal void Set(AttributeId id, OctaneFloat4[] value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, id, value, new UIntPtr((uint)value.Length), evaluate);
    }

    /**
     * Set attribute with id.
     */
    internal void Set(AttributeId id, OctaneMatrix[] value, bool evaluate = true)
    {
      OctanePlugin.ApiItem_Set(_apiItem, id, value, new UIntPtr((uint)value.Length), evaluate);
    }

    /**
     * Set attribute with id.
     */
    internal void Set(AttributeId id, Byte[] value, bool evaluate = true)
    {
      // Byte arrays use the same path, with the count given in bytes.
      OctanePlugin.ApiItem_Set(_apiItem, id, value, new UIntPtr((uint)value.Length), evaluate);
    }

    /**
     * Clears any animation track associated with this attribute.
     */
    internal void ClearAnim(AttributeId id)
    {
      // Removes only the animation track. The attribute keeps its current value.
      OctanePlugin.ApiItem_ClearAnim(_apiItem, id);
    }

    /// <summary>
    /// Clears any animation track associated with this attribute.
    /// </summary>
    internal void ClearAnim(string name)
    {
      OctanePlugin.ApiItem_ClearAnim(_apiItem, name);
    }

    /**
     * Clears any animation track associated with this attribute.
     */
    internal void ClearAnim(UInt32 index)
    {
      OctanePlugin.ApiItem_ClearAnimIx(_apiItem, index);
    }

    /**
     * Update the internal value of this item. This method should always be used if this item
     * has been changed since last evaluation.
     */
    internal void Evaluate()
    {
      // Must be called after changes made with evaluate set to false, so that the internal value
      // reflects them.
      OctanePlugin.ApiItem_Evaluate(_apiItem);
    }

    /// <summary>
    /// Wraps the handles in a native node array. Each wrapper shares its native node, and no node
    /// is copied.
    /// </summary>
    internal OctaneNode[] GetNodeArray(IntPtr arr)
    {
      // The native size is cast to int for Marshal.Copy. A size of 0 gives an empty array without
      // touching the element buffer.
      int size = (int)OctanePlugin.ApiNodeArray_Size(arr);
      IntPtr[] arrItems = new IntPtr[size];
      // Copies size pointers from the native buffer into managed memory, so the handles stay
      // available after the native array changes.
      System.Runtime.InteropServices.Marshal.Copy(OctanePlugin.ApiNodeArray_Items(arr), arrItems, 0, size);
      OctaneNode[] items = new OctaneNode[size];
      for (int i = 0; i < size; ++i)
      {
        items[i] = new OctaneNode(arrItems[i]);
      }
      return items;
    }

    internal OctaneItem[] GetItemArray(IntPtr arr)
    {
      // Same steps as GetNodeArray, but each handle is wrapped as an OctaneItem.
      int size = (int)OctanePlugin.ApiItemArray_Size(arr);
      IntPtr[] arrItems = new IntPtr[size];
      System.Runtime.InteropServices.Marshal.Copy(OctanePlugin.ApiItemArray_Items(arr), arrItems, 0, size);
      OctaneItem[] items = new OctaneItem[size];
      for (int i = 0; i < size; ++i)
      {
        // A zero handle in the array would make the OctaneItem constructor throw
        // ArgumentNullException and stop the whole conversion.
        items[i] = new OctaneItem(arrItems[i]);
      }
      return items;
    }
  }
}
