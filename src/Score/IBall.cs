/*
 * An empty interface with no members.
 */
namespace Score {

    public interface IBall {
    }
}
