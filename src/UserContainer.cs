/// <summary>
/// The player's data as the server sends it.
/// </summary>
public class UserContainer
{
        private static UserContainer pPlayer = new UserContainer();
        private bool bPremiumMember = false;

        public static UserContainer GetPlayerContainer()
        {
            return pPlayer;
        }

        /// <summary>
        /// Whether the player pays for membership. Only the server and its billing know that, and
        /// neither is part of this client, so it answers false unless a test sets it.
        /// </summary>
        public bool IsPremiumMember()
        {
            return bPremiumMember;
        }

        internal void SetPremiumMember(bool bPremium)
        {
            bPremiumMember = bPremium;
        }
}
