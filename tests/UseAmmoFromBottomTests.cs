/*
 * Checks that once the mod's InitMod has run, Bag.DecItem removes items starting from the last
 * slot. Each case builds a bag from a slot string, calls DecItem, and compares three things: the
 * count taken, the remaining slots and the removed stacks.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class UseAmmoFromBottomTests {
    /// <summary>
    /// Runs once before the first test, so type 1 is stackable and InitMod is applied a single time
    /// for all cases.
    /// </summary>
    static UseAmmoFromBottomTests() {
        ItemClass.Stackable.Add(1);
        new UseAmmoFromBottom().InitMod(new Mod());
    }

    static string Show(IEnumerable<ItemStack> stacks) => string.Join(" ", stacks.Select(s => s.itemValue.type + "x" + s.count));

    // A slot is "type x count", m if modded.
    [Theory]
    [InlineData(1, 7, false, "1x5 1x5 1x5", "7|1x5 1x3 0x0|1x5 1x2")]
    [InlineData(1, 20, false, "1x5 1x0 1x5", "10|0x0 0x0 0x0|1x5 1x0 1x5")]
    [InlineData(2, 1, false, "2x3 2x3", "1|2x3 0x0|2x3")]
    [InlineData(1, 3, true, "1x5 1x5m", "3|1x2 1x5|1x3")]
    public void DecItemTakesFromTheLastSlotAfterInitMod(int type, int count, bool ignoreModded, string slots, string expected) {
        var bag = new Bag();
        // Each slot string is read as digit type, separator, digit count. An added letter marks it
        // modded, so "1x5m" gives type 1, count 5, modded.
        bag.SetSlots(slots.Split(' ').Select(s => new ItemStack(
            new ItemValue { type = s[0] - '0', HasModSlots = s.Length > 3, Modded = s.Length > 3 }, s[2] - '0')).ToArray());
        var removed = new List<ItemStack>();
        int taken = bag.DecItem(new ItemValue { type = type }, count, ignoreModded, removed);
        // For the first case, taking 7 from three stacks of 5 empties the last slot (cleared to
        // 0x0), leaves 3 in the middle slot, and records removed stacks 1x5 and 1x2.
        Assert.Equal(expected, taken + "|" + Show(bag.GetSlots()) + "|" + Show(removed));
    }
}
