/*
 * Replaces Bag.DecItem through a Harmony prefix so items are removed from the last slots first.
 * InitMod patches the whole assembly. The prefix edits the slots from GetSlots, stores them back
 * with SetSlots and reports how many items it removed.
 */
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
        int requested = _count;
        ItemStack[] slots = __instance.GetSlots();
        // Scans from the last slot until the request is met. For example, asking for 30 with
        // stacks of 20 in the last two slots takes 20 and then 10.
        for (int i = slots.Length - 1; _count > 0 && i >= 0; i--) {
            if (slots[i].itemValue.type == _itemValue.type) {
                if (!_ignoreModdedItems || !slots[i].itemValue.HasModSlots || !slots[i].itemValue.HasMods()) {
                    if (ItemClass.GetForId(slots[i].itemValue.type).CanStack()) {
                        int stackCount = slots[i].count;
                        int taken = (stackCount >= _count) ? _count : stackCount;
                        if (_removedItems != null) {
                            _removedItems.Add(new ItemStack(slots[i].itemValue.Clone(), taken));
                        }
                        slots[i].count -= taken;
                        _count -= taken;
                        if (slots[i].count <= 0) {
                            slots[i].Clear();
                        }
                    } else {
                        // Unstackable items count as one each and leave their slot empty.
                        if (_removedItems != null) {
                            _removedItems.Add(slots[i].Clone());
                        }
                        slots[i].Clear();
                        _count--;
                    }
                }
            }
        }
        __instance.SetSlots(slots);
        // This count is lower than requested when the bag runs short. Returning false skips the
        // original DecItem.
        __result = requested - _count;
        return false;
    }
}
