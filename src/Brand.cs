/// <summary>
/// Brands an app build can be uploaded under; numbered from 0, as AdInitializer casts an index.
/// </summary>
public enum Brand {
	Mash,
	SolviTia,
	Lornetec,
	Vair,
	Zappy,
	Tortavik,
	ZalteNex,
	SelleNex,
	WeldaRo,
	VallaVo,
	BrasaLix,
	DorlaTor,
	PelvoVik,
	Zensaria,
	CalbeTra,
	GarnoVio,
	FenriTor,
	EvreNex,
	DalvaRio,
	CalmeRo,
	TalvoRix
}
