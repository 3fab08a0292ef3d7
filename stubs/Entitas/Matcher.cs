// Stand-in for the Entitas ECS's matchers: AllOf and AnyOf over component indices. Matchers with the same index sets
// are equal, so a context gives them the same group.
using System.Linq;

namespace Entitas
{
    public interface IMatcher<TEntity> where TEntity : Entity
    {
        /// <summary>
        /// Every component index the matcher names.
        /// </summary>
        int[] indices { get; }
        bool Matches(TEntity entity);
    }

    public interface IAllOfMatcher<TEntity> : IMatcher<TEntity> where TEntity : Entity
    {
    }

    public interface IAnyOfMatcher<TEntity> : IMatcher<TEntity> where TEntity : Entity
    {
    }

    public class Matcher<TEntity> : IAllOfMatcher<TEntity>, IAnyOfMatcher<TEntity> where TEntity : Entity
    {
        int[] allOfIndices = new int[0];
        int[] anyOfIndices = new int[0];

        /// <summary>
        /// Names for the indices; kept only for reading.
        /// </summary>
        public string[] componentNames { get; set; }

        public int[] indices { get { return allOfIndices.Union(anyOfIndices).ToArray(); } }

        public static IAllOfMatcher<TEntity> AllOf(params int[] indices)
        {
            return new Matcher<TEntity> { allOfIndices = Sorted(indices) };
        }

        /// <summary>
        /// Merges the indices of the given matchers.
        /// </summary>
        public static IAllOfMatcher<TEntity> AllOf(params IMatcher<TEntity>[] matchers)
        {
            return AllOf(matchers.SelectMany(m => m.indices).ToArray());
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params int[] indices)
        {
            return new Matcher<TEntity> { anyOfIndices = Sorted(indices) };
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params IMatcher<TEntity>[] matchers)
        {
            return AnyOf(matchers.SelectMany(m => m.indices).ToArray());
        }

        static int[] Sorted(int[] indices)
        {
            return indices.Distinct().OrderBy(i => i).ToArray();
        }

        public bool Matches(TEntity entity)
        {
            return allOfIndices.All(entity.HasComponent) && (anyOfIndices.Length == 0 || anyOfIndices.Any(entity.HasComponent));
        }

        public override bool Equals(object obj)
        {
            Matcher<TEntity> other = obj as Matcher<TEntity>;
            return other != null && allOfIndices.SequenceEqual(other.allOfIndices) && anyOfIndices.SequenceEqual(other.anyOfIndices);
        }

        public override int GetHashCode()
        {
            return string.Join(",", allOfIndices).GetHashCode() ^ string.Join(";", anyOfIndices).GetHashCode();
        }
    }
}
