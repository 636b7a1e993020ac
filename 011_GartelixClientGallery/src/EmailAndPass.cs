/*
 * Pairs an email with a password in two public string fields that start empty unless given.
 */
namespace Gartelix.Client.Gallery
{
 internal   class EmailAndPass
    {
     public string  Email = string.Empty;
     public string Password = string.Empty;

     public EmailAndPass ()
     {
     }
    
     public EmailAndPass (string  email, string pass)
     {
         Email = email;
         Password = pass;
     }
    }
}
