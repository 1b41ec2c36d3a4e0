/*
 * Callback signature that reports a socket server's status as one boolean.
 */
namespace NorteNix.Service
{
    public delegate void DelSocketServerStatus(bool Satatus);

}
