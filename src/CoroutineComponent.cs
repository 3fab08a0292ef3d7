/*
 * Game-context component that stores an IEnumerator, the iterator type Unity coroutines are built
 * on.
 */
using Entitas;
using System.Collections;

[Game]
public class CoroutineComponent : IComponent
{
    public IEnumerator value;
}
