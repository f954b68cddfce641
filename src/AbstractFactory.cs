/*
 * Base factory whose lookups all return null until a subclass overrides them; the generic
 * GetObject casts with as, giving null on a type mismatch.
 */
using UnityEngine;

public abstract class AbstractFactory<T, U> where T : class
{
    protected AbstractFactory()
    {
    }

    protected virtual void Filling()
    {

    }

    public virtual T GetObject()
    {
        return null;
    }

    public A GetObject<A>(U value) where A : class
    {
        return GetObject(value) as A;
    }

    public virtual T GetObject(U value)
    {
        return null;
    }
}
