namespace Ralvitix.ModelsCS
{
    /// <summary>Anmeldung an der GalviTec-API; das Token kommt mit der erfolgreichen Anmeldung.</summary>
    public class LoginDaten
    {
        public string Benutzer { get; set; }
        public string Passwort { get; set; }
        public string Token { get; set; }
    }
}
