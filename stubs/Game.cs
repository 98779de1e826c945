// Stand-in for the host game: the types the mod uses, and a start that loads the mod
// (args[0]) and takes args[1] items from slots of args[2..].
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
    // The mod replaces it; not inlined, so calls reach the patch.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int DecItem(ItemValue _itemValue, int _count, bool _ignoreModdedItems, IList<ItemStack> _removedItems) => 0;
}
public static class Program {
    static void Main(string[] args) {
        foreach (var type in Assembly.LoadFrom(args[0]).GetTypes())
            if (typeof(IModApi).IsAssignableFrom(type)) ((IModApi)Activator.CreateInstance(type)).InitMod(new Mod());
        ItemClass.Stackable.Add(1);
        var ammo = new ItemValue { type = 1 };
        var bag = new Bag();
        bag.SetSlots(args.Skip(2).Select(n => new ItemStack(ammo, int.Parse(n))).ToArray());
        Console.WriteLine("taken " + bag.DecItem(ammo, int.Parse(args[1]), false, null) + ", slots " + string.Join(" ", bag.GetSlots().Select(s => s.count)));
    }
}
