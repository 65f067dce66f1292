// Stand-in for the Skynest SDK's social network profile of a user.
public class SkynestSocialNetworkProfile
{
}
