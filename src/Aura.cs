/*
 * Contract for any type that exposes a single aura() effect method.
 */
using UnityEngine;
public interface Aura
{
    void aura();
}
