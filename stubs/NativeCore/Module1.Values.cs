// Stand-in for the native value helpers of the absent core that the C++/CLI compiler emitted into the global
// Module1: operator new/delete, memmove, std::string, vectors, time values, secrets, results and paths.
// They do the real work on the stand-in's memory (see NativeCore.Native). Of the tree-shaped containers (std::set,
// std::map) the stand-in core fills only the string map (the workspace's languages), which jky reads; the others'
// readers hand back empty collections.
using System;
using System.Collections.Generic;
using System.Security;
using NativeCore;

internal partial class Module1
{
	internal static unsafe void* @new(uint size) => Native.New(size);
	internal static unsafe void delete(void* p) => Native.Delete(p);
	// placement delete: the memory stays with its owner
	internal static unsafe void delete(void* p, void* place) { }
	internal static unsafe void memmove(void* destination, void* source, uint size) => Native.Copy(destination, source, (int)size);
	internal static void _invalid_parameter_noinfo_noreturn() => throw new ArgumentException("invalid parameter");
	internal static void kmx() => throw new OutOfMemoryException("array too long");

	// std::string: _Tidy_deallocate (b true) or _Tidy_init after a move
	internal static unsafe void hcd(std.fp* a, bool b, uint c) { if (b) Native.FreeString(a); else Native.Clear(a, 24); a->_Myres = 15; }
	// std::list: a new head node linked to itself
	internal static unsafe void* hdt(std.ii* a, void* b, void* c) { var head = (void**)Native.New(12); head[0] = head; head[1] = head; return head; }

	internal static unsafe string ToManagedString(void* a) => Native.ReadString((std.fp*)a);
	internal static unsafe string hvj(Garrimex.Util.FSPath* a) => Native.ReadString((std.fp*)a);
	internal static unsafe std.fp* kzj(Garrimex.Util.CaseInsensitiveString* a) => (std.fp*)a;
	internal static unsafe std.fp* mtu(Garrimex.Util.PathElement* a) => (std.fp*)a;
	internal static unsafe std.fp* knh(Garrimex.Util.RelPath* a) => Native.PathString(a);
	internal static unsafe void* GetRelPathString(void* a) => knh((Garrimex.Util.RelPath*)a);
	internal static unsafe DotNetApiInterface.Enums.PathType kni(Garrimex.Util.RelPath* a) => (DotNetApiInterface.Enums.PathType)Native.PathKind(a);

	internal static unsafe DateTime gzw(Garrimex.Util.DateTime* a) => Native.ReadDateTime(a);
	internal static unsafe DateTime ToManagedDateTime(void* a) => gzw((Garrimex.Util.DateTime*)a);
	internal static unsafe double GetTotalSeconds(Garrimex.Util.TimeSpan* a) => Native.ReadSeconds(a);
	internal static unsafe System.TimeSpan icg(Garrimex.Util.TimeSpan* a) => ToManagedTimeSpan(a);
	internal static unsafe void ConstructDefaultBandwidthSettings(Garrimex.Util.BandwidthSettings* a) => Native.Clear(a, sizeof(Garrimex.Util.BandwidthSettings));

	internal static unsafe SecureString gzp(Garrimex.Util.fv* a) => Native.ReadSecret(a);
	internal static unsafe SecureString ToManagedSecret(void* a) => gzp((Garrimex.Util.fv*)a);
	// std::vector<Secret>: construct count empty secrets
	internal static unsafe void jns(Garrimex.Util.fv* a, uint count, std.bxy* b, std.fm c) => Native.Clear(a, (int)count * sizeof(Garrimex.Util.fv));

	internal static unsafe bool kdm(Garrimex.Util.ResultBase* a) => a->hasError != 0;
	internal static unsafe Garrimex.Util.GarrimexError* osx(Garrimex.Util.ResultBase* a) => &a->error;

	internal static unsafe void kzl(Garrimex.Util.RunTimeID* a, Garrimex.Util.RunTimeID* b) => Native.Copy(a, b, sizeof(Garrimex.Util.RunTimeID));
	internal static unsafe void kzl(Garrimex.Util.RunTimeID* a, ulong id) => *(ulong*)a = id;
	internal static unsafe ulong kzn(Garrimex.Util.RunTimeID* a) => *(ulong*)a;
	internal static unsafe bool kzo(Garrimex.Util.RunTimeID* a) => *(ulong*)a == 0;

	internal static unsafe Garrimex.Util.ej* kfb(void* a) => (Garrimex.Util.ej*)a;
	internal static unsafe Garrimex.Util.ek* kfa(void* a) => (Garrimex.Util.ek*)a;

	// std::vector readers
	internal static unsafe string[] ilp(void* a) => Native.Items(a, sizeof(std.fp), p => Native.ReadString((std.fp*)p));
	internal static unsafe DotNetApiInterface.APasswordValidationProblem[] jza(void* a) => Native.Items<DotNetApiInterface.APasswordValidationProblem>(a, sizeof(Garrimex.API.APasswordValidationProblem), p => new CoreManagedWrapper.WPasswordValidationProblem((Garrimex.API.APasswordValidationProblem*)p));
	internal static unsafe DotNetApiInterface.TwoFactorOption[] jlp(std.bxl* a) => Native.Items<DotNetApiInterface.TwoFactorOption>(a, sizeof(Garrimex.API.TwoFactorOption), p => new CoreManagedWrapper.WTwoFactorOption((Garrimex.API.TwoFactorOption*)p));
	internal static unsafe SecureString[] jlq(std.bxk* a) => Native.Items(a, sizeof(Garrimex.Util.fv), p => gzp((Garrimex.Util.fv*)p));
	internal static unsafe DotNetApiInterface.GamificationStep[] jpn(std.cas* a) => Native.Items<DotNetApiInterface.GamificationStep>(a, sizeof(Garrimex.API.GamificationStep), p => new CoreManagedWrapper.WGamificationStep((Garrimex.API.GamificationStep*)p));
	internal static unsafe DotNetApiInterface.Gamification[] jpp(std.cau* a) => Native.Items<DotNetApiInterface.Gamification>(a, sizeof(Garrimex.API.Gamification), p => new CoreManagedWrapper.WGamification((Garrimex.API.Gamification*)p));
	internal static unsafe DotNetApiInterface.AActivityOccurrence[] ToOccurrenceArray(void* a) => new DotNetApiInterface.AActivityOccurrence[0];

	// std::set / std::map readers
	internal static unsafe SortedSet<DotNetApiInterface.Enums.ActivityAction> ifu(std.arc* a) => new SortedSet<DotNetApiInterface.Enums.ActivityAction>();
	internal static unsafe SortedSet<string> jpq(std.vr* a) => new SortedSet<string>();
	internal static unsafe IDictionary<string, string> jky(std.fr* a) => Native.ReadMap(a);
	internal static unsafe IDictionary<string, DotNetApiInterface.DataCenter> jpo(std.cat* a) => new Dictionary<string, DotNetApiInterface.DataCenter>();
	internal static unsafe Dictionary<string, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.FileState, DotNetApiInterface.AFileData>>> MarshalFileSet(std.FileSetNative* a) => new Dictionary<string, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.FileState, DotNetApiInterface.AFileData>>>();
	internal static unsafe Dictionary<string, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DirectoryState, DotNetApiInterface.ADirectoryData>>> MarshalDirectorySet(std.DirectorySetNative* a) => new Dictionary<string, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DirectoryState, DotNetApiInterface.ADirectoryData>>>();

	// activities: the Ptr holds the activity at its start
	internal static unsafe Garrimex.API.FileActivity* GetNativeActivity(Garrimex.Util.FileActivityPtr* a) => *(Garrimex.API.FileActivity**)a;
	internal static unsafe Garrimex.API.FileActivityGroup* GetNativeActivity(Garrimex.Util.FileActivityGroupPtr* a) => *(Garrimex.API.FileActivityGroup**)a;
	internal static unsafe Garrimex.API.PermissionActivity* GetNativeActivity(Garrimex.Util.PermissionActivityPtr* a) => *(Garrimex.API.PermissionActivity**)a;
	internal static unsafe DotNetApiInterface.Enums.ActivityCategory GetActivityCategory(Garrimex.API.FileActivity* a) => Offline.Result<DotNetApiInterface.Enums.ActivityCategory>();
	internal static unsafe DotNetApiInterface.Enums.ActivityCategory GetActivityCategory(Garrimex.API.FileActivityGroup* a) => Offline.Result<DotNetApiInterface.Enums.ActivityCategory>();
	internal static unsafe DotNetApiInterface.Enums.ActivityCategory GetActivityCategory(Garrimex.API.PermissionActivity* a) => Offline.Result<DotNetApiInterface.Enums.ActivityCategory>();
}
