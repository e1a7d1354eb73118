/*
 * Three serializable data holders with public fields only and no logic: ExTimeKisa is the root and
 * groups one ExTimeSarja in itsekisa with arrays of ExTimeSarja and ExTimeUrhe records. Data moves
 * through them only as values that other code reads and writes.
 */
using System;

namespace ExTime
{
    /// <summary>
    /// The Serializable attribute lets runtime serializers process the type, and with such
    /// serializers field names and types shape the stored data, so renaming or retyping a field can
    /// break reading older data.
    /// </summary>
    [Serializable]
    public class ExTimeSarja
    {
        public int tilanne_timer;
        public int nopein_aika;
        public int hitain_aika;
        public int nopein_kierros;
        public int hitain_kierros;
        public int ekalahto;
        public int vikalahto;
        /// <summary>
        /// d_maksu is an array with no length set here, so it stays null until code assigns it.
        /// </summary>
        public double[] d_maksu;
        public double smatka;
        public short smaara;
        public short ekanro;
        public short lahtovali;
        public short yhtaaikaa;
        public short kierrosmaara;
        public short eka_kierros;
        public short yleis_kierros;
        public short vika_kierros;
        public byte sarjaryhma;
        public byte pisteryhma;
        /// <summary>
        /// kisa_vvvv is a short, while kisa_kk and kisa_pp are bytes, so only the kisa_vvvv field
        /// has room for values above 255.
        /// </summary>
        public short kisa_vvvv;
        public short snro;
        public short joukkueen_koko;
        public string snimi;
        public string course;
        public string slyhe;
        public string stapa;
        public byte lpaikka;
        public byte osuus;
        public byte aputila;
        public byte valiaika_pisteita;
        public byte sakkopaikkoja;
        public byte sakon_arvo;
        public byte sarjan_oma_tarkkuus;
        public byte maalin_sektori_vari;
        public byte laji_tyyppi;
        public byte kisa_kk;
        public byte kisa_pp;
        public byte tasa_sija_tieto;
        public byte sarjan_paremmuus;
        /// <summary>
        /// These two ints are serialized as part of the class data even though this code never
        /// reads them.
        /// </summary>
        public int A_st_long;
        public int B_st_long;
    }

    [Serializable]
    public class ExTimeUrhe
    {
        /// <summary>
        /// These four fields are 64-bit longs, unlike the int fields of ExTimeSarja.
        /// </summary>
        public long sakko;
        public long la;
        public long tulo;
        public long aika;
        public float pisteet;
        public float fis_pisteet;
        public float sijapisteet;
        public float fis_tulospisteet;
        public float ranki_tulospisteet;
        public float pisteet_aika;
        public short parinumero;
        public short kisapaivia;
        public short sar;
        public short nro;
        public short sija;
        public short suurin_kierrosnumero;
        public short osatuloksia;
        public short syntymavuosi;
        public short syntymakuukausi;
        public short syntymapaiva;
        public short joukkuenumero;
        public byte sukupuoli;
        public byte rata;
        public byte arvontaryhma;
        public byte vieja;
        public byte sakot_saatu;
        public byte sakot_kierretty;
        public string nimi;
        public string lise;
        public string seura;
        public string tunniste;
        public string tunniste_2;
        public string fis_koodi;
        public string piiri;
        /// <summary>
        /// status is an unsigned 32-bit value stored as raw data, with no meaning given to it in
        /// this code.
        /// </summary>
        public uint status;
    }

    /// <summary>
    /// ExTimeKisa has no constructor, so itsekisa, Sarjat and Urheilijat are null on a new instance
    /// until assigned.
    /// </summary>
    [Serializable]
    public class ExTimeKisa
    {
        public ExTimeSarja itsekisa;
        /// <summary>
        /// Sarjat holds further ExTimeSarja records, kept apart from the single itsekisa record.
        /// </summary>
        public ExTimeSarja[] Sarjat;
        public ExTimeUrhe[] Urheilijat;
    }
}
