using HarmonyLib;
using System.Collections.Generic;

[HarmonyPatch]
public class UseAmmoFromBottom : IModApi {
    public void InitMod(Mod _modInstance) {
        new Harmony("UseAmmoFromBottom").PatchAll(System.Reflection.Assembly.GetExecutingAssembly());
    }
    [HarmonyPatch(typeof(Bag), "DecItem")]
    [HarmonyPrefix]
    public static bool Bag_DecItem_Prefix(Bag __instance, ItemValue _itemValue, int _count, bool _ignoreModdedItems, IList<ItemStack> _removedItems, ref int __result) {
        int num = _count;
        ItemStack[] slots = __instance.GetSlots();
        // Walks from the last slot toward the first and stops once _count reaches zero or every
        // slot is checked.
        for (int num2 = slots.Length - 1; _count > 0 && num2 >= 0; num2--) {
            if (slots[num2].itemValue.type == _itemValue.type) {
                if (!_ignoreModdedItems || !slots[num2].itemValue.HasModSlots || !slots[num2].itemValue.HasMods()) {
                    if (ItemClass.GetForId(slots[num2].itemValue.type).CanStack()) {
                        int num3 = slots[num2].count;
                        // Takes the smaller of stack size and what is still owed: 7 owed from a
                        // stack of 5 removes 5 and leaves 2.
                        int num4 = (num3 >= _count) ? _count : num3;
                        if (_removedItems != null) {
                            _removedItems.Add(new ItemStack(slots[num2].itemValue.Clone(), num4));
                        }
                        slots[num2].count -= num4;
                        _count -= num4;
                        if (slots[num2].count <= 0) {
                            slots[num2].Clear();
                        }
                    } else {
                        if (_removedItems != null) {
                            _removedItems.Add(slots[num2].Clone());
                        }
                        slots[num2].Clear();
                        // A non-stackable slot counts as one item and is emptied whole.
                        _count--;
                    }
                }
            }
        }
        __instance.SetSlots(slots);
        // Amount actually taken: asked 10, found 6, leaves _count at 4 and returns 6.
        __result = num - _count;
        // Returning false skips the game's own DecItem, so this loop is the whole removal and
        // __result must hold the full count taken.
        return false;
    }
}
