namespace Meldelia.SynoVan.Application.ImportExport.Main.Openway.MapObjects.Common {
    using System;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.itron.com/ami/2008/10/common")]
    [XmlRootAttribute(Namespace="http://www.itron.com/ami/2008/10/common", IsNullable=true)]
    public enum Currency {
                
        /// <remarks/>
        Lek,
        
        /// <remarks/>
        AlgerianDinar,
        
        /// <remarks/>
        ArgentinePeso,
        
        /// <remarks/>
        AustralianDollar,
        
        /// <remarks/>
        BahamianDollar,
        
        /// <remarks/>
        BahrainiDinar,
        
        /// <remarks/>
        Taka,
        
        /// <remarks/>
        ArmenianDram,
        
        /// <remarks/>
        BarbadosDollar,
        
        /// <remarks/>
        BermudianDollar,
        
        /// <remarks/>
        Ngultrum,
        
        /// <remarks/>
        Boliviano,
        
        /// <remarks/>
        Pula,
        
        /// <remarks/>
        BelizeDollar,
        
        /// <remarks/>
        SolomonIslandsDollar,
        
        /// <remarks/>
        BruneiDollar,
        
        /// <remarks/>
        Kyat,
        
        /// <remarks/>
        BurundiFranc,
        
        /// <remarks/>
        Riel,
        
        /// <remarks/>
        CanadianDollar,
        
        /// <remarks/>
        CapeVerdeEscudo,
        
        /// <remarks/>
        CaymanIslandsDollar,
        
        /// <remarks/>
        SriLankaRupee,
        
        /// <remarks/>
        ChileanPeso,
        
        /// <remarks/>
        YuanRenminbi,
        
        /// <remarks/>
        ColombianPeso,
        
        /// <remarks/>
        ComoroFranc,
        
        /// <remarks/>
        CostaRicanColon,
        
        /// <remarks/>
        CroatianKuna,
        
        /// <remarks/>
        CubanPeso,
        
        /// <remarks/>
        CzechKoruna,
        
        /// <remarks/>
        DanishKrone,
        
        /// <remarks/>
        DominicanPeso,
        
        /// <remarks/>
        ElSalvadorColon,
        
        /// <remarks/>
        EthiopianBirr,
        
        /// <remarks/>
        Nakfa,
        
        /// <remarks/>
        Kroon,
        
        /// <remarks/>
        FalklandIslandsPound,
        
        /// <remarks/>
        FijiDollar,
        
        /// <remarks/>
        DjiboutiFranc,
        
        /// <remarks/>
        Dalasi,
        
        /// <remarks/>
        GibraltarPound,
        
        /// <remarks/>
        Quetzal,
        
        /// <remarks/>
        GuineaFranc,
        
        /// <remarks/>
        GuyanaDollar,
        
        /// <remarks/>
        Gourde,
        
        /// <remarks/>
        Lempira,
        
        /// <remarks/>
        HongKongDollar,
        
        /// <remarks/>
        Forint,
        
        /// <remarks/>
        IcelandKrona,
        
        /// <remarks/>
        IndianRupee,
        
        /// <remarks/>
        Rupiah,
        
        /// <remarks/>
        IranianRial,
        
        /// <remarks/>
        IraqiDinar,
        
        /// <remarks/>
        NewIsraeliSheqel,
        
        /// <remarks/>
        JamaicanDollar,
        
        /// <remarks/>
        Yen,
        
        /// <remarks/>
        Tenge,
        
        /// <remarks/>
        JordanianDinar,
        
        /// <remarks/>
        KenyanShilling,
        
        /// <remarks/>
        NorthKoreanWon,
        
        /// <remarks/>
        Won,
        
        /// <remarks/>
        KuwaitiDinar,
        
        /// <remarks/>
        Som,
        
        /// <remarks/>
        Kip,
        
        /// <remarks/>
        LebanesePound,
        
        /// <remarks/>
        Loti,
        
        /// <remarks/>
        LatvianLats,
        
        /// <remarks/>
        LiberianDollar,
        
        /// <remarks/>
        LibyanDinar,
        
        /// <remarks/>
        LithuanianLitas,
        
        /// <remarks/>
        Pataca,
        
        /// <remarks/>
        Kwacha,
        
        /// <remarks/>
        MalaysianRinggit,
        
        /// <remarks/>
        Rufiyaa,
        
        /// <remarks/>
        Ouguiya,
        
        /// <remarks/>
        MauritiusRupee,
        
        /// <remarks/>
        MexicanPeso,
        
        /// <remarks/>
        Tugrik,
        
        /// <remarks/>
        MoldovanLeu,
        
        /// <remarks/>
        MoroccanDirham,
        
        /// <remarks/>
        RialOmani,
        
        /// <remarks/>
        NamibiaDollar,
        
        /// <remarks/>
        NepaleseRupee,
        
        /// <remarks/>
        NetherlandsAntillianGuilder,
        
        /// <remarks/>
        ArubanGuilder,
        
        /// <remarks/>
        Vatu,
        
        /// <remarks/>
        NewZealandDollar,
        
        /// <remarks/>
        CordobaOro,
        
        /// <remarks/>
        Naira,
        
        /// <remarks/>
        NorwegianKrone,
        
        /// <remarks/>
        PakistanRupee,
        
        /// <remarks/>
        Balboa,
        
        /// <remarks/>
        Kina,
        
        /// <remarks/>
        Guarani,
        
        /// <remarks/>
        NuevoSol,
        
        /// <remarks/>
        PhilippinePeso,
        
        /// <remarks/>
        GuineaBissauPeso,
        
        /// <remarks/>
        QatariRial,
        
        /// <remarks/>
        RussianRuble,
        
        /// <remarks/>
        RwandaFranc,
        
        /// <remarks/>
        SaintHelenaPound,
        
        /// <remarks/>
        Dobra,
        
        /// <remarks/>
        SaudiRiyal,
        
        /// <remarks/>
        SeychellesRupee,
        
        /// <remarks/>
        Leone,
        
        /// <remarks/>
        SingaporeDollar,
        
        /// <remarks/>
        Dong,
        
        /// <remarks/>
        SomaliShilling,
        
        /// <remarks/>
        Rand,
        
        /// <remarks/>
        Lilangeni,
        
        /// <remarks/>
        SwedishKrona,
        
        /// <remarks/>
        SwissFranc,
        
        /// <remarks/>
        SyrianPound,
        
        /// <remarks/>
        Baht,
        
        /// <remarks/>
        Paanga,
        
        /// <remarks/>
        TrinidadAndTobagoDollar,
        
        /// <remarks/>
        UAEDirham,
        
        /// <remarks/>
        TunisianDinar,
        
        /// <remarks/>
        UgandaShilling,
        
        /// <remarks/>
        Denar,
        
        /// <remarks/>
        EgyptianPound,
        
        /// <remarks/>
        PoundSterling,
        
        /// <remarks/>
        TanzanianShilling,
        
        /// <remarks/>
        USDollar,
        
        /// <remarks/>
        PesoUruguayo,
        
        /// <remarks/>
        UzbekistanSum,
        
        /// <remarks/>
        Tala,
        
        /// <remarks/>
        YemeniRial,
        
        /// <remarks/>
        ZambianKwacha,
        
        /// <remarks/>
        NewTaiwanDollar,
        
        /// <remarks/>
        PesoConvertible,
        
        /// <remarks/>
        ZimbabweDollar,
        
        /// <remarks/>
        Manat,
        
        /// <remarks/>
        Cedi,
        
        /// <remarks/>
        BolivarFuerte,
        
        /// <remarks/>
        SudanesePound,
        
        /// <remarks/>
        UruguayPesoEnUnidadesIndexadas,
        
        /// <remarks/>
        SerbianDinar,
        
        /// <remarks/>
        Metical,
        
        /// <remarks/>
        AzerbaijanianManat,
        
        /// <remarks/>
        NewLeu,
        
        /// <remarks/>
        WIREuro,
        
        /// <remarks/>
        WIRFranc,
        
        /// <remarks/>
        TurkishLira,
        
        /// <remarks/>
        CFAFrancBEAC,
        
        /// <remarks/>
        EastCaribbeanDollar,
        
        /// <remarks/>
        CFAFrancBCEAO,
        
        /// <remarks/>
        CFPFranc,
        
        /// <remarks/>
        BondMarketsUnitsEuropeanCompositeUnit,
        
        /// <remarks/>
        EuropeanMonetaryUnit,
        
        /// <remarks/>
        EuropeanUnitOfAccount9,
        
        /// <remarks/>
        EuropeanUnitOfAccount17,
        
        /// <remarks/>
        Gold,
        
        /// <remarks/>
        SDR,
        
        /// <remarks/>
        Silver,
        
        /// <remarks/>
        Platinum,
        
        /// <remarks/>
        Palladium,
        
        /// <remarks/>
        SurinamDollar,
        
        /// <remarks/>
        MalagasyAriary,
        
        /// <remarks/>
        UnidadDeValorReal,
        
        /// <remarks/>
        Afghani,
        
        /// <remarks/>
        Somoni,
        
        /// <remarks/>
        Kwanza,
        
        /// <remarks/>
        BelarussianRuble,
        
        /// <remarks/>
        BulgarianLev,
        
        /// <remarks/>
        CongoleseFranc,
        
        /// <remarks/>
        ConvertibleMarks,
        
        /// <remarks/>
        Euro,
        
        /// <remarks/>
        MexicanUnidadDeInversion,
        
        /// <remarks/>
        Hryvnia,
        
        /// <remarks/>
        Lari,
        
        /// <remarks/>
        Mvdol,
        
        /// <remarks/>
        Zloty,
        
        /// <remarks/>
        BrazilianReal,
        
        /// <remarks/>
        UnidadesDeFomento,
        
        /// <remarks/>
        USDollarNextDay,
        
        /// <remarks/>
        USDollarSameDay,
    }
}
