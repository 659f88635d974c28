namespace dalsavan
{
    /// <summary>
    /// Interpolation helper that the order extraction routines (Eshel, Vhires) create before
    /// straightening an order; the interpolation itself is done by their mode_interpol
    /// argument, so nothing of it is called.
    /// </summary>
    class Interpol
    {
    }
}
