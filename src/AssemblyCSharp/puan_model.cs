/*
 * Holds four integer score fields; it has no behaviour of its own.
 */
namespace AssemblyCSharp
{
    public class puan_model
    {
        public int yolcuPuani, trafikPuani, surusPuani, surePuani;
    }
}
