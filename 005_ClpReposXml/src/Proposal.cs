/*
 * Declares an empty class with no fields or logic.
 */
namespace Clp.Repos.Xml
{
    public class Proposal
    {
    }
}
