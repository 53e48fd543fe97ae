/*
 * Lets colliders pass through a hole in the terrain while they are inside this trigger. A collider
 * that enters stops colliding with terrain and starts colliding with edge, and it is kept in
 * colliders. On exit both settings are reversed and it is taken out of the list. Redo applies the
 * inside state again to every collider still in the list.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class HoleColliders : MonoBehaviour
{
    public UnityScript.Lang.Array colliders;

    public Collider terrain;

    public Collider edge;

    public HoleColliders()
    {
        colliders = new UnityScript.Lang.Array();
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // Collisions with edge are turned back on only while the collider is inside the trigger.
        Physics.IgnoreCollision(other, edge, false);
        Physics.IgnoreCollision(other, terrain);
        colliders.Add(other);
    }

    public virtual void OnTriggerExit(Collider other)
    {
        Physics.IgnoreCollision(other, edge);
        Physics.IgnoreCollision(other, terrain, false);
        // The whole list is scanned, so foundIndex ends on the last match; it stays -1 when other
        // was never added, and then nothing is removed.
        int index = 0;
        int foundIndex = -1;
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(colliders);
        while (enumerator.MoveNext())
        {
            object current = enumerator.Current;
            if (!(current is Collider))
            {
                // The list holds untyped objects, so each entry is coerced before the cast.
                current = Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(Collider));
            }

            var collider = (Collider) current;
            if (collider == other)
            {
                foundIndex = index;
            }

            index++;
        }

        if (foundIndex != -1)
        {
            colliders.RemoveAt(foundIndex);
        }
    }

    public virtual void Redo()
    {
        Collider collider = default(Collider);
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(colliders);
        while (enumerator.MoveNext())
        {
            object current = enumerator.Current;
            if (!(current is Collider))
            {
                current = Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(Collider));
            }

            collider = (Collider) current;
            Physics.IgnoreCollision(collider, edge, false);
            // Writes the loop variable back into the list at the enumerator's current position.
            UnityRuntimeServices.Update(enumerator, collider);
            Physics.IgnoreCollision(collider, terrain);
            UnityRuntimeServices.Update(enumerator, collider);
        }
    }

    public virtual void Main()
    {
    }
}
