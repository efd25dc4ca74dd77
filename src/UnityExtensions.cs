/*
 * Adds a LayerMask test that checks whether a given layer is included in the mask.
 */
using UnityEngine;

public static class UnityExtensions
{
    public static bool Contains(this LayerMask mask, int layer) {
        // Setting the layer's bit leaves the mask unchanged only if the bit was already set. With
        // mask 0b1010, layer 3 gives 10 | 8 = 10, which is true, while layer 2 gives 10 | 4 = 14,
        // which is false.
        return mask == (mask | (1 << layer));
    }
}
