// Stand-in for the Gamelogic Extensions asset: the scripts import its namespace and call none of its members.
namespace Gamelogic.Extensions
{
}
