// Stand-in for the Google Play Games sign-in plug-in: its namespaces only, as nothing in them is called.
namespace GooglePlayGames
{
}

namespace GooglePlayGames.BasicApi
{
}

namespace PlayGames
{
}
