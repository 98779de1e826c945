// Stand-in for the host game, which can't be had here: only the types and members the mod uses.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

public interface IModApi { void InitMod(Mod _modInstance); }
public class Mod { }
public class ItemClass {
    public static HashSet<int> Stackable = new HashSet<int>();
    int id;
    public static ItemClass GetForId(int _id) => new ItemClass { id = _id };
    public bool CanStack() => Stackable.Contains(id);
}
public class ItemValue {
    public int type;
    public bool HasModSlots, Modded;
    public bool HasMods() => Modded;
    public ItemValue Clone() => (ItemValue)MemberwiseClone();
}
public class ItemStack {
    public ItemValue itemValue;
    public int count;
    public ItemStack(ItemValue _itemValue, int _count) { itemValue = _itemValue; count = _count; }
    public void Clear() { itemValue = new ItemValue(); count = 0; }
    public ItemStack Clone() => new ItemStack(itemValue.Clone(), count);
}
public class Bag {
    ItemStack[] slots;
    public ItemStack[] GetSlots() => slots.Select(s => s.Clone()).ToArray();
    public void SetSlots(ItemStack[] _slots) { slots = _slots; }
    // Removes nothing: the mod replaces it. Not inlined, so that calls reach the patch.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int DecItem(ItemValue _itemValue, int _count, bool _ignoreModdedItems, IList<ItemStack> _removedItems) => 0;
}
