/*
 * Holds a vehicle's summary performance figures and its elapsed times at fixed distances, and
 * writes the distance times to a text file. The times come in two series, whole kilometres and
 * multiples of 800 metres, which SerializeToFile merges into one ascending list. Nothing here
 * computes the values; callers fill the public fields before writing.
 */
using UnityEngine;
using System.IO;

public class VehiclePerformanceData {
	/// <summary>
	/// No unit is shown for these summary figures; the constructor zeroes the first five of them.
	/// </summary>
	public float AccTime;
	public float AccTimeMil;
	public float BrakingTime;
	public float BrakingTimeMil;
	public float TopSpeed;
	public int PerformanceRating;
	/// <summary>
	/// One time per whole kilometre from 1000 to 20000 metres, as the labels in SerializeToFile
	/// show.
	/// </summary>
	public float _1000MeterSeconds;
	public float _2000MeterSeconds;
	public float _3000MeterSeconds;
	public float _4000MeterSeconds;
	public float _5000MeterSeconds;
	public float _6000MeterSeconds;
	public float _7000MeterSeconds;
	public float _8000MeterSeconds;
	public float _9000MeterSeconds;
	public float _10000MeterSeconds;
	public float _11000MeterSeconds;
	public float _12000MeterSeconds;
	public float _13000MeterSeconds;
	public float _14000MeterSeconds;
	public float _15000MeterSeconds;
	public float _16000MeterSeconds;
	public float _17000MeterSeconds;
	public float _18000MeterSeconds;
	public float _19000MeterSeconds;
	public float _20000MeterSeconds;

	/// <summary>
	/// This second series covers multiples of 800 metres but leaves out those that are also whole
	/// thousands (4000, 8000, 12000, 16000, 20000), since the first series already covers them. The
	/// merged output therefore has no duplicate distances.
	/// </summary>
	public float _800MeterSeconds;
	public float _1600MeterSeconds;
	public float _2400MeterSeconds;
	public float _3200MeterSeconds;
	public float _4800MeterSeconds;
	public float _5600MeterSeconds;
	public float _6400MeterSeconds;
	public float _7200MeterSeconds;
	public float _8800MeterSeconds;
	public float _9600MeterSeconds;
	public float _10400MeterSeconds;
	public float _11200MeterSeconds;
	public float _12800MeterSeconds;
	public float _13600MeterSeconds;
	public float _14400MeterSeconds;
	public float _15200MeterSeconds;
	public float _16800MeterSeconds;
	public float _17600MeterSeconds;
	public float _18400MeterSeconds;
	public float _19200MeterSeconds;

	/// <summary>
	/// PerformanceRating and every distance time are not assigned here and keep their default of
	/// zero, so an unfilled distance is written as 0.00.
	/// </summary>
	public VehiclePerformanceData(){
		AccTime = 0;
		AccTimeMil = 0;
		BrakingTime = 0;
		BrakingTimeMil = 0;
		TopSpeed = 0;
	}

	/// <summary>
	/// Writes one line per distance, merging both series; the summary values are not written.
	/// Example: 41.5 seconds at 800 metres becomes "800 METER : " followed by a tab and "41.50".
	/// </summary>
	public void SerializeToFile(string fileName){
		string toWrite;

		// Lines are written in ascending distance, switching between the two series where they
		// interleave; for example, 4000 is followed by 4800 and then 5000.
		toWrite = "800 METER : \t"; 
		// F2 rounds to two decimals. ToString without a culture argument uses the current culture,
		// so the decimal separator can be a comma on some systems.
		toWrite += _800MeterSeconds.ToString ("F2") + "\n";
		toWrite += "1000 METER : \t"; 
		toWrite += _1000MeterSeconds.ToString ("F2") + "\n";
		toWrite += "1600 METER : \t"; 
		toWrite += _1600MeterSeconds.ToString ("F2") + "\n";
		toWrite += "2000 METER : \t"; 
		toWrite += _2000MeterSeconds.ToString ("F2") + "\n";
		toWrite += "2400 METER : \t"; 
		toWrite += _2400MeterSeconds.ToString ("F2") + "\n";
		toWrite += "3000 METER : \t"; 
		toWrite += _3000MeterSeconds.ToString ("F2") + "\n";
		toWrite += "3200 METER : \t"; 
		toWrite += _3200MeterSeconds.ToString ("F2") + "\n";
		toWrite += "4000 METER : \t"; 
		toWrite += _4000MeterSeconds.ToString ("F2") + "\n";
		toWrite += "4800 METER : \t"; 
		toWrite += _4800MeterSeconds.ToString ("F2") + "\n";
		toWrite += "5000 METER : \t"; 
		toWrite += _5000MeterSeconds.ToString ("F2") + "\n";
		toWrite += "5600 METER : \t"; 
		toWrite += _5600MeterSeconds.ToString ("F2") + "\n";
		toWrite += "6000 METER : \t"; 
		toWrite += _6000MeterSeconds.ToString ("F2") + "\n";
		toWrite += "6400 METER : \t"; 
		toWrite += _6400MeterSeconds.ToString ("F2") + "\n";
		toWrite += "7000 METER : \t"; 
		toWrite += _7000MeterSeconds.ToString ("F2") + "\n";
		toWrite += "7200 METER : \t"; 
		toWrite += _7200MeterSeconds.ToString ("F2") + "\n";
		toWrite += "8000 METER : \t"; 
		toWrite += _8000MeterSeconds.ToString ("F2") + "\n";
		toWrite += "8800 METER : \t"; 
		toWrite += _8800MeterSeconds.ToString ("F2") + "\n";
		toWrite += "9000 METER : \t"; 
		toWrite += _9000MeterSeconds.ToString ("F2") + "\n";
		toWrite += "9600 METER : \t"; 
		toWrite += _9600MeterSeconds.ToString ("F2") + "\n";
		toWrite += "10000 METER : \t"; 
		toWrite += _10000MeterSeconds.ToString ("F2") + "\n";
		toWrite += "10400 METER : \t"; 
		toWrite += _10400MeterSeconds.ToString ("F2") + "\n";
		toWrite += "11000 METER : \t"; 
		toWrite += _11000MeterSeconds.ToString ("F2") + "\n";
		toWrite += "11200 METER : \t"; 
		toWrite += _11200MeterSeconds.ToString ("F2") + "\n";
		toWrite += "12000 METER : \t"; 
		toWrite += _12000MeterSeconds.ToString ("F2") + "\n";
		toWrite += "12800 METER : \t"; 
		toWrite += _12800MeterSeconds.ToString ("F2") + "\n";
		toWrite += "13000 METER : \t"; 
		toWrite += _13000MeterSeconds.ToString ("F2") + "\n";
		toWrite += "13600 METER : \t"; 
		toWrite += _13600MeterSeconds.ToString ("F2") + "\n";
		toWrite += "14000 METER : \t"; 
		toWrite += _14000MeterSeconds.ToString ("F2") + "\n";
		toWrite += "14400 METER : \t"; 
		toWrite += _14400MeterSeconds.ToString ("F2") + "\n";
		toWrite += "15000 METER : \t"; 
		toWrite += _15000MeterSeconds.ToString ("F2") + "\n";
		toWrite += "15200 METER : \t"; 
		toWrite += _15200MeterSeconds.ToString ("F2") + "\n";
		toWrite += "16000 METER : \t"; 
		toWrite += _16000MeterSeconds.ToString ("F2") + "\n";
		toWrite += "16800 METER : \t"; 
		toWrite += _16800MeterSeconds.ToString ("F2") + "\n";
		toWrite += "17000 METER : \t"; 
		toWrite += _17000MeterSeconds.ToString ("F2") + "\n";
		toWrite += "17600 METER : \t"; 
		toWrite += _17600MeterSeconds.ToString ("F2") + "\n";
		toWrite += "18000 METER : \t"; 
		toWrite += _18000MeterSeconds.ToString ("F2") + "\n";
		toWrite += "18400 METER : \t"; 
		toWrite += _18400MeterSeconds.ToString ("F2") + "\n";
		toWrite += "19000 METER : \t"; 
		toWrite += _19000MeterSeconds.ToString ("F2") + "\n";
		toWrite += "19200 METER : \t"; 
		toWrite += _19200MeterSeconds.ToString ("F2") + "\n";
		// The last line also ends with a newline, so the file holds 40 lines, each ending in \n.
		toWrite += "20000 METER : \t"; 
		toWrite += _20000MeterSeconds.ToString ("F2") + "\n";

		StreamWriter writer = null;
		// File.CreateText creates the file or overwrites an existing one, using UTF-8 encoding. It
		// throws on an invalid or inaccessible path instead of returning null, and nothing in this
		// method catches that.
		writer = File.CreateText(fileName);
		if(writer != null){
			writer.Write(toWrite);
			// Close flushes the buffered text. The whole string is built first, so the file is
			// written in a single call.
			writer.Close();
		}
	}
}
