// Stand-in for the maker's native helper PPWcxfRWHelp.dll, which can't be had here.
// Written from its callers in PPWcxfClass.cs, it keeps the root info and each card as a tree of
// nodes and writes and reads files of its own plain design: a header line, then one line a node
// (tag, text, six numbers, bytes in hex, number of children), UTF-8 text with \ \n \r \t escaped,
// each node followed by its children. Strings are UTF-16, as CharSet.Unicode passes them.
#include <cstdio>
#include <cstdlib>
#include <cstring>
#include <string>
#include <vector>

typedef const char16_t* WStr;
typedef char16_t* WBuf;

static const char* kHeader = "PPWcxfRWHelp stand-in file 1";

struct Node
{
    std::string tag;
    bool hasText = false;
    std::u16string text;
    int num[6] = {0, 0, 0, 0, 0, 0};
    std::vector<unsigned char> bytes;
    std::vector<Node*> kids;

    ~Node()
    {
        for (Node* k : kids)
        {
            delete k;
        }
    }
};

// An open file: in read mode top holds every node of the file; in write mode only the root info,
// while each card goes to the file as it is written.
struct WFile
{
    FILE* out = nullptr;
    Node top;
    int next = 0;
    Node* card = nullptr;
};

static std::string Tag(WStr w)
{
    std::string s;
    for (; *w; w++)
    {
        s += (char)*w;
    }
    return s;
}

static Node* Nth(Node* n, const std::string& tag, int idx)
{
    if (n)
    {
        for (Node* k : n->kids)
        {
            if (k->tag == tag && idx-- == 0)
            {
                return k;
            }
        }
    }
    return nullptr;
}

static Node* Find(Node* n, const std::string& tag)
{
    return Nth(n, tag, 0);
}

static Node* Find(Node* n, WStr w)
{
    return w ? Find(n, Tag(w)) : nullptr;
}

static Node* Child(Node* n, const std::string& tag)
{
    Node* c = Find(n, tag);
    if (n && !c)
    {
        c = new Node;
        c->tag = tag;
        n->kids.push_back(c);
    }
    return c;
}

static Node* Child(Node* n, WStr w)
{
    return w ? Child(n, Tag(w)) : nullptr;
}

static int Count(Node* n, const std::string& tag)
{
    int cnt = 0;
    for (size_t i = 0; n && i < n->kids.size(); i++)
    {
        cnt += n->kids[i]->tag == tag ? 1 : 0;
    }
    return cnt;
}

static int Count(Node* n)
{
    return n ? (int)n->kids.size() : 0;
}

static Node* At(Node* n, int idx)
{
    return (n && idx >= 0 && idx < (int)n->kids.size()) ? n->kids[idx] : nullptr;
}

static int Adopt(Node* parent, const std::string& tag, Node* obj)
{
    if (!parent || !obj)
    {
        return 0;
    }
    obj->tag = tag;
    parent->kids.push_back(obj);
    return 1;
}

static int AddText(Node* parent, const std::string& tag, WStr v)
{
    if (!parent || !v)
    {
        return 0;
    }
    Node* c = new Node;
    c->hasText = true;
    c->text = v;
    return Adopt(parent, tag, c);
}

// Adds v to the string list named wType inside obj.
static int AddListText(Node* obj, WStr wType, WStr v)
{
    return v ? AddText(Child(obj, wType), "s", v) : 0;
}

// Sets the text of parent's child named tag, making the child when it isn't there.
template <class T> static int SetText(Node* parent, T tag, WStr v)
{
    Node* c = v ? Child(parent, tag) : nullptr;
    if (!c)
    {
        return 0;
    }
    c->hasText = true;
    c->text = v;
    return 1;
}

static int Put(Node* n, WBuf buf, int size)
{
    if (!n || !n->hasText || !buf || size <= 0)
    {
        return 0;
    }
    size_t len = n->text.size() < (size_t)size - 1 ? n->text.size() : (size_t)size - 1;
    memcpy(buf, n->text.data(), len * sizeof(char16_t));
    buf[len] = 0;
    return 1;
}

static int SetNums(Node* c, int a, int b, int d, int e, int f, int g)
{
    if (!c)
    {
        return 0;
    }
    int v[6] = {a, b, d, e, f, g};
    memcpy(c->num, v, sizeof v);
    return 1;
}

static int NumOf(Node* n, int iType)
{
    return (n && iType >= 1 && iType <= 6) ? n->num[iType - 1] : 0;
}

static int SetBytes(Node* rec, const char* tag, const unsigned char* mem, int size)
{
    if (!rec || !mem || size <= 0)
    {
        return 0;
    }
    Child(rec, tag)->bytes.assign(mem, mem + size);
    return 1;
}

static int GetBytes(Node* img, unsigned char* mem)
{
    if (!img || !mem)
    {
        return 0;
    }
    memcpy(mem, img->bytes.data(), img->bytes.size());
    return 1;
}

static Node* Card(void* h)
{
    return h ? ((WFile*)h)->card : nullptr;
}

static Node* Root(void* h)
{
    return h ? Child(&((WFile*)h)->top, "root") : nullptr;
}

static Node* Rec(void* r)
{
    return (Node*)r;
}

// UTF-16 to UTF-8 and back; a lone surrogate is kept as its own three bytes, so text reads back unchanged.
static std::string ToUtf8(const std::u16string& w)
{
    std::string s;
    for (size_t i = 0; i < w.size(); i++)
    {
        unsigned long c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < w.size() && w[i + 1] >= 0xDC00 && w[i + 1] < 0xE000)
        {
            c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        }
        if (c < 0x80)
        {
            s += (char)c;
        }
        else if (c < 0x800)
        {
            s += (char)(0xC0 | (c >> 6));
            s += (char)(0x80 | (c & 0x3F));
        }
        else if (c < 0x10000)
        {
            s += (char)(0xE0 | (c >> 12));
            s += (char)(0x80 | ((c >> 6) & 0x3F));
            s += (char)(0x80 | (c & 0x3F));
        }
        else
        {
            s += (char)(0xF0 | (c >> 18));
            s += (char)(0x80 | ((c >> 12) & 0x3F));
            s += (char)(0x80 | ((c >> 6) & 0x3F));
            s += (char)(0x80 | (c & 0x3F));
        }
    }
    return s;
}

static std::u16string FromUtf8(const std::string& s)
{
    std::u16string w;
    for (size_t i = 0; i < s.size();)
    {
        unsigned char b = s[i++];
        int more = b >= 0xF0 ? 3 : b >= 0xE0 ? 2 : b >= 0xC0 ? 1 : 0;
        unsigned long c = more == 3 ? (b & 0x07) : more == 2 ? (b & 0x0F) : more == 1 ? (b & 0x1F) : b;
        for (; more > 0 && i < s.size(); more--)
        {
            c = (c << 6) | (s[i++] & 0x3F);
        }
        if (c >= 0x10000)
        {
            w += (char16_t)(0xD800 + ((c - 0x10000) >> 10));
            w += (char16_t)(0xDC00 + ((c - 0x10000) & 0x3FF));
        }
        else
        {
            w += (char16_t)c;
        }
    }
    return w;
}

static void Save(FILE* f, Node* n)
{
    std::string text = n->hasText ? "=" : "-";
    for (char c : ToUtf8(n->text))
    {
        text += c == '\\' ? "\\\\" : c == '\n' ? "\\n" : c == '\r' ? "\\r" : c == '\t' ? "\\t" : std::string(1, c);
    }
    fprintf(f, "%s\t%s\t%d %d %d %d %d %d\t", n->tag.c_str(), text.c_str(),
        n->num[0], n->num[1], n->num[2], n->num[3], n->num[4], n->num[5]);
    for (unsigned char b : n->bytes)
    {
        fprintf(f, "%02x", b);
    }
    fprintf(f, "\t%zu\n", n->kids.size());
    for (Node* k : n->kids)
    {
        Save(f, k);
    }
}

static std::vector<std::string> Split(const std::string& s, char sep)
{
    std::vector<std::string> part(1);
    for (char c : s)
    {
        if (c == sep)
        {
            part.push_back("");
        }
        else
        {
            part.back() += c;
        }
    }
    return part;
}

// Reads the node on lines[i] and its children into parent; false when the line is not one Save wrote.
static bool Load(const std::vector<std::string>& lines, size_t& i, Node* parent)
{
    if (i >= lines.size())
    {
        return false;
    }
    std::vector<std::string> part = Split(lines[i++], '\t');
    if (part.size() != 5 || part[1].empty() || part[3].size() % 2 != 0)
    {
        return false;
    }
    Node* n = new Node;
    Adopt(parent, part[0], n);
    n->hasText = part[1][0] == '=';
    std::string text;
    for (size_t j = 1; j < part[1].size(); j++)
    {
        char c = part[1][j];
        if (c == '\\' && j + 1 < part[1].size())
        {
            c = part[1][++j];
            c = c == 'n' ? '\n' : c == 'r' ? '\r' : c == 't' ? '\t' : c;
        }
        text += c;
    }
    n->text = FromUtf8(text);
    if (sscanf(part[2].c_str(), "%d %d %d %d %d %d",
        &n->num[0], &n->num[1], &n->num[2], &n->num[3], &n->num[4], &n->num[5]) != 6)
    {
        return false;
    }
    for (size_t j = 0; j < part[3].size(); j += 2)
    {
        n->bytes.push_back((unsigned char)strtoul(part[3].substr(j, 2).c_str(), nullptr, 16));
    }
    unsigned long kids = strtoul(part[4].c_str(), nullptr, 10);
    for (unsigned long k = 0; k < kids; k++)
    {
        if (!Load(lines, i, n))
        {
            return false;
        }
    }
    return true;
}

extern "C"
{

void* OpenWCXFFile(WStr fileName, unsigned int mode)
{
    if (!fileName)
    {
        return nullptr;
    }
    std::string path = ToUtf8(fileName);
    WFile* f = new WFile;
    if (mode != 0)
    {
        f->out = fopen(path.c_str(), "wb");
        if (f->out)
        {
            fprintf(f->out, "%s\n", kHeader);
            return f;
        }
        delete f;
        return nullptr;
    }
    FILE* in = fopen(path.c_str(), "rb");
    std::string content;
    int c;
    while (in && (c = fgetc(in)) != EOF)
    {
        content += (char)c;
    }
    if (in)
    {
        fclose(in);
    }
    std::vector<std::string> lines = Split(content, '\n');
    lines.pop_back();
    bool ok = in && !lines.empty() && lines[0] == kHeader;
    for (size_t i = 1; ok && i < lines.size();)
    {
        ok = Load(lines, i, &f->top);
    }
    if (!ok)
    {
        delete f;
        return nullptr;
    }
    return f;
}

int CloseWCXFFile(void* fileH)
{
    WFile* f = (WFile*)fileH;
    if (!f)
    {
        return 0;
    }
    int ok = (!f->out || fclose(f->out) == 0) ? 1 : 0;
    delete f;
    return ok;
}

int GetGlobal_kWCXF_R_CardCount(void* fileH) { return NumOf(Find(Root(fileH), "CardCount"), 1); }
int GetGlobal_kWCXF_R_FormatVersion(void* fileH) { return NumOf(Find(Root(fileH), "FormatVersion"), 1); }
int GetGlobal_kWCXF_R_Generator(void* fileH, WBuf retString, int iBufSize) { return Put(Find(Root(fileH), "Generator"), retString, iBufSize); }
int GetGlobal_kWCXF_R_FileID(void* fileH, WBuf retString, int iBufSize) { return Put(Find(Root(fileH), "FileID"), retString, iBufSize); }
void* GetGlobal_kWCXF_R_FileCreateTimeObject(void* fileH) { return Find(Root(fileH), "FileCreateTime"); }

int SetGlobal_kWCXF_R_CardCount(void* fileH, int iCount) { return SetNums(Child(Root(fileH), "CardCount"), iCount, 0, 0, 0, 0, 0); }
int SetGlobal_kWCXF_R_FormatVersion(void* fileH, int iVersion) { return SetNums(Child(Root(fileH), "FormatVersion"), iVersion, 0, 0, 0, 0, 0); }
int SetGlobal_kWCXF_R_Generator(void* fileH, WStr strData) { return SetText(Root(fileH), "Generator", strData); }
int SetGlobal_kWCXF_R_FileID(void* fileH, WStr strData) { return SetText(Root(fileH), "FileID", strData); }

int SetGlobal_kWCXF_R_FileCreateTime(void* fileH, int iYear, int iMonth, int iDay, int iHour, int iMinute, int iSecond)
{
    return SetNums(Child(Root(fileH), "FileCreateTime"), iYear, iMonth, iDay, iHour, iMinute, iSecond);
}

int PPWcxf_WriteRootInfo(void* fileH)
{
    WFile* f = (WFile*)fileH;
    if (!f || !f->out)
    {
        return 0;
    }
    Save(f->out, Root(f));
    return 1;
}

int WriteOneCardData(void* fileH, void* inRecPtr)
{
    WFile* f = (WFile*)fileH;
    if (!f || !f->out || !inRecPtr)
    {
        return 0;
    }
    Save(f->out, Rec(inRecPtr));
    return 1;
}

int GetOneCardData(void* fileH)
{
    WFile* f = (WFile*)fileH;
    if (!f)
    {
        return 0;
    }
    f->card = Nth(&f->top, "card", f->next);
    if (!f->card)
    {
        return 0;
    }
    f->next++;
    return 1;
}

int GetFieldCount(void* fileH, WStr fieldType) { return fieldType ? Count(Card(fileH), Tag(fieldType)) : 0; }
void* GetFieldObject_L1(void* fileH, WStr fieldType, int idx) { return fieldType ? Nth(Card(fileH), Tag(fieldType), idx) : nullptr; }
int GetFieldPPCStringW(void* objPtr, WBuf retString, int iBufSize) { return Put(Rec(objPtr), retString, iBufSize); }

int Get_SF_UniqueID(void* fileH, WBuf retString, int iBufSize) { return Put(Find(Card(fileH), "UniqueID"), retString, iBufSize); }
int Get_SF_RecogLang(void* fileH, int iFB) { return (iFB == 0 || iFB == 1) ? NumOf(Find(Card(fileH), "RecogLang"), iFB + 1) : 0; }

int GetImageFlag(void* fileH)
{
    Node* card = Card(fileH);
    return (Find(card, "FrontImage") ? 1 : 0) + (Find(card, "BackImage") ? 2 : 0) + (Find(card, "PhotoImage") ? 4 : 0);
}

int GetNameDetailField(void* objPtr, WStr wType, WBuf retString, int iBufSize) { return Put(Find(Rec(objPtr), wType), retString, iBufSize); }
int GetCompanyDetailField(void* objPtr, WStr wType, WBuf retString, int iBufSize) { return Put(Find(Rec(objPtr), wType), retString, iBufSize); }
int GetPhoneDetailField_Count(void* objPtr, WStr wType) { return Count(Find(Rec(objPtr), wType)); }
void* GetPhoneDetailField_Object(void* objPtr, WStr wType) { return Find(Rec(objPtr), wType); }
int GetPPCStringWDQ_Count(void* objPtr) { return Count(Rec(objPtr)); }
int GetPPCStringWDQ_PPCString_Idx(void* objPtr, int idx, WBuf retString, int iBufSize) { return Put(At(Rec(objPtr), idx), retString, iBufSize); }

void* GetAddressL2_Object(void* objPtr, WStr wType) { return Find(Rec(objPtr), wType); }
int GetAddressL3_AdrsL3PtrDQ_Count(void* objPtr) { return Count(Rec(objPtr)); }
void* GetAddressL3_AdrsL3PtrDQ_Object(void* objPtr, int idx) { return At(Rec(objPtr), idx); }
int GetAddressL3_AdrsL3_Field(void* objPtr, WStr wType, WBuf retString, int iBufSize) { return Put(Find(Rec(objPtr), wType), retString, iBufSize); }
void* GetEmailL2_Object(void* objPtr, WStr wType) { return Find(Rec(objPtr), wType); }
void* GetURLL2_Object(void* objPtr, WStr wType) { return Find(Rec(objPtr), wType); }
void* GetIML2_Object(void* objPtr, WStr wType) { return Find(Rec(objPtr), wType); }
int GetIML3_IML3PtrDQ_Count(void* objPtr) { return Count(Rec(objPtr)); }
void* GetIML3_IML3PtrDQ_Object(void* objPtr, int idx) { return At(Rec(objPtr), idx); }
void* GetIML3_IML3PtrDQ_Object_Field(void* objPtr, WStr wType) { return Find(Rec(objPtr), wType); }
void* GetDateL2_Object(void* objPtr, WStr wType) { return Find(Rec(objPtr), wType); }
int GetPPDatePtrDQ_Count(void* objPtr) { return Count(Rec(objPtr)); }
void* GetPPDatePtrDQ_PPDate_Idx(void* objPtr, int idx) { return At(Rec(objPtr), idx); }
int Get_PPDate_Data(void* objPtr, int iType) { return NumOf(Rec(objPtr), iType); }

int Get_SF_Note_Length(void* fileH)
{
    Node* n = Find(Card(fileH), "Note");
    return n ? (int)n->text.size() : 0;
}

int Get_SF_Note(void* fileH, WBuf retString, int iBufSize) { return Put(Find(Card(fileH), "Note"), retString, iBufSize); }
int Get_SF_BloodType(void* fileH, WBuf retString, int iBufSize) { return Put(Find(Card(fileH), "BloodType"), retString, iBufSize); }
int Get_SF_Sex(void* fileH, WBuf retString, int iBufSize) { return Put(Find(Card(fileH), "Sex"), retString, iBufSize); }
int Get_SF_Horoscope(void* fileH, WBuf retString, int iBufSize) { return Put(Find(Card(fileH), "Horoscope"), retString, iBufSize); }
int Get_SF_Education(void* fileH, WBuf retString, int iBufSize) { return Put(Find(Card(fileH), "Education"), retString, iBufSize); }
int Get_SF_Birthday(void* fileH, int iType) { return NumOf(Find(Card(fileH), "Birthday"), iType); }
int Get_SF_CreateTime(void* fileH, int iType) { return NumOf(Find(Card(fileH), "CreateTime"), iType); }
int Get_SF_ModifiedTime(void* fileH, int iType) { return NumOf(Find(Card(fileH), "ModifiedTime"), iType); }
int Get_SF_RecognizedTime(void* fileH, int iType) { return NumOf(Find(Card(fileH), "RecognizedTime"), iType); }

int GetFrontImageSize(void* fileH) { Node* n = Find(Card(fileH), "FrontImage"); return n ? (int)n->bytes.size() : 0; }
int GetBackImageSize(void* fileH) { Node* n = Find(Card(fileH), "BackImage"); return n ? (int)n->bytes.size() : 0; }
int GetPhotoImageSize(void* fileH) { Node* n = Find(Card(fileH), "PhotoImage"); return n ? (int)n->bytes.size() : 0; }
int GetFrontImage(void* fileH, unsigned char* memH) { return GetBytes(Find(Card(fileH), "FrontImage"), memH); }
int GetBackImage(void* fileH, unsigned char* memH) { return GetBytes(Find(Card(fileH), "BackImage"), memH); }
int GetPhotoImage(void* fileH, unsigned char* memH) { return GetBytes(Find(Card(fileH), "PhotoImage"), memH); }

void* PPWcxf_AllocWCXFRecord()
{
    Node* rec = new Node;
    rec->tag = "card";
    return rec;
}

int PPWcxf_FreeWCXFRecord(void* inRec)
{
    delete Rec(inRec);
    return inRec ? 1 : 0;
}

void* PPWcxfRec_CreateObj_Name() { return new Node; }
void* PPWcxfRec_CreateObj_Company() { return new Node; }
void* PPWcxfRec_CreateObj_Phone() { return new Node; }
void* PPWcxfRec_CreateObj_Address() { return new Node; }
void* PPWcxfRec_CreateObj_AddressL3() { return new Node; }
void* PPWcxfRec_CreateObj_Email() { return new Node; }
void* PPWcxfRec_CreateObj_URL() { return new Node; }
void* PPWcxfRec_CreateObj_IM() { return new Node; }
void* PPWcxfRec_CreateObj_IML3() { return new Node; }
void* PPWcxfRec_CreateObj_Date() { return new Node; }
void* PPWcxfRec_CreateObj_PPDate() { return new Node; }

int PPWcxfRec_Add_Group(void* inRec, WStr inBufferW) { return AddText(Rec(inRec), "kWCXF_CDL1_Group", inBufferW); }
int PPWcxfRec_Add_NickName(void* inRec, WStr inBufferW) { return AddText(Rec(inRec), "kWCXF_CDL1_NickName", inBufferW); }
int PPWcxfRec_Add_Position(void* inRec, WStr inBufferW) { return AddText(Rec(inRec), "kWCXF_CDL1_Position", inBufferW); }
int PPWcxfRec_Add_Department(void* inRec, WStr inBufferW) { return AddText(Rec(inRec), "kWCXF_CDL1_Department", inBufferW); }
int PPWcxfRec_Add_Skype(void* inRec, WStr wValue) { return AddText(Rec(inRec), "kWCXF_CDL1_Skype", wValue); }
int PPWcxfRec_Add_Other(void* inRec, WStr wValue) { return AddText(Rec(inRec), "kWCXF_CDL1_Other", wValue); }
int PPWcxfRec_Add_UnifiedBusinessNumber(void* inRec, WStr wValue) { return AddText(Rec(inRec), "kWCXF_CDL1_UnifiedBusinessNumber", wValue); }
int PPWcxfRec_Add_Children(void* inRec, WStr wValue) { return AddText(Rec(inRec), "kWCXF_CDL1_Children", wValue); }
int PPWcxfRec_Add_Spouse(void* inRec, WStr wValue) { return AddText(Rec(inRec), "kWCXF_CDL1_Spouse", wValue); }

int PPWcxfRec_Set_UniqueID(void* inRec, WStr inBufferW) { return SetText(Rec(inRec), "UniqueID", inBufferW); }
int PPWcxfRec_Set_Note(void* inRec, WStr wValue) { return SetText(Rec(inRec), "Note", wValue); }
int PPWcxfRec_Set_BloodType(void* inRec, WStr wValue) { return SetText(Rec(inRec), "BloodType", wValue); }
int PPWcxfRec_Set_Sex(void* inRec, WStr wValue) { return SetText(Rec(inRec), "Sex", wValue); }
int PPWcxfRec_Set_Horoscope(void* inRec, WStr wValue) { return SetText(Rec(inRec), "Horoscope", wValue); }
int PPWcxfRec_Set_Education(void* inRec, WStr wValue) { return SetText(Rec(inRec), "Education", wValue); }

int PPWcxfRec_Set_RecogLang(void* inRec, int iFB, int iValue)
{
    Node* n = (iFB == 0 || iFB == 1) ? Child(Rec(inRec), "RecogLang") : nullptr;
    if (!n)
    {
        return 0;
    }
    n->num[iFB] = iValue;
    return 1;
}

int PPWcxfRec_Set_Birthday(void* inRec, int iYear, int iMonth, int iDay, int iHour, int iMinute, int iSecond)
{
    return SetNums(Child(Rec(inRec), "Birthday"), iYear, iMonth, iDay, iHour, iMinute, iSecond);
}

int PPWcxfRec_Set_CreateTime(void* inRec, int iYear, int iMonth, int iDay, int iHour, int iMinute, int iSecond)
{
    return SetNums(Child(Rec(inRec), "CreateTime"), iYear, iMonth, iDay, iHour, iMinute, iSecond);
}

int PPWcxfRec_Set_ModifiedTime(void* inRec, int iYear, int iMonth, int iDay, int iHour, int iMinute, int iSecond)
{
    return SetNums(Child(Rec(inRec), "ModifiedTime"), iYear, iMonth, iDay, iHour, iMinute, iSecond);
}

int PPWcxfRec_Set_RecognizedTime(void* inRec, int iYear, int iMonth, int iDay, int iHour, int iMinute, int iSecond)
{
    return SetNums(Child(Rec(inRec), "RecognizedTime"), iYear, iMonth, iDay, iHour, iMinute, iSecond);
}

int PPWcxfRec_Set_FrontImage(void* inRec, const unsigned char* memPtr, int iSize) { return SetBytes(Rec(inRec), "FrontImage", memPtr, iSize); }
int PPWcxfRec_Set_BackImage(void* inRec, const unsigned char* memPtr, int iSize) { return SetBytes(Rec(inRec), "BackImage", memPtr, iSize); }
int PPWcxfRec_Set_PhotoImage(void* inRec, const unsigned char* memPtr, int iSize) { return SetBytes(Rec(inRec), "PhotoImage", memPtr, iSize); }

int PPWcxfRec_SetObj_NameValue(void* nameObjPtr, WStr wType, WStr wValue) { return SetText(Rec(nameObjPtr), wType, wValue); }
int PPWcxfRec_SetObj_CompanyValue(void* companyObjPtr, WStr wType, WStr wValue) { return SetText(Rec(companyObjPtr), wType, wValue); }
int PPWcxfRec_SetObjData_AddressL3(void* l3objPtr, WStr wType, WStr wValue) { return SetText(Rec(l3objPtr), wType, wValue); }

int PPWcxfRec_SetObjData_PPDate(void* inPPDateObjPtr, int iType, int iValue)
{
    if (!inPPDateObjPtr || iType < 1 || iType > 6)
    {
        return 0;
    }
    Rec(inPPDateObjPtr)->num[iType - 1] = iValue;
    return 1;
}

int PPWcxfRec_AddObjData_Phone(void* inRec, void* phoneObjPtr, WStr wType, WStr wValue) { return inRec ? AddListText(Rec(phoneObjPtr), wType, wValue) : 0; }
int PPWcxfRec_AddObjData_Email(void* inRec, void* inEmailObjPtr, WStr wType, WStr wValue) { return inRec ? AddListText(Rec(inEmailObjPtr), wType, wValue) : 0; }
int PPWcxfRec_AddObjData_URL(void* inRec, void* inURLObjPtr, WStr wType, WStr wValue) { return inRec ? AddListText(Rec(inURLObjPtr), wType, wValue) : 0; }
int PPWcxfRec_AddObjData_IML3(void* inRec, void* inIML3ObjPtr, WStr wType, WStr wValue) { return inRec ? AddListText(Rec(inIML3ObjPtr), wType, wValue) : 0; }

int PPWcxfRec_AddObjData_Address(void* inRecPtr, void* l1objPtr, void* l3objPtr, WStr wType)
{
    return (inRecPtr && l3objPtr) ? Adopt(Child(Rec(l1objPtr), wType), "l3", Rec(l3objPtr)) : 0;
}

int PPWcxfRec_AddObjData_IM(void* inRec, void* inIML1ObjPtr, void* inIML3ObjPtr, WStr wType)
{
    return (inRec && inIML3ObjPtr) ? Adopt(Child(Rec(inIML1ObjPtr), wType), "l3", Rec(inIML3ObjPtr)) : 0;
}

int PPWcxfRec_AddObjData_Date(void* inRec, void* inDateL1ObjPtr, void* inPPDateObjPtr, WStr wType)
{
    return (inRec && inPPDateObjPtr) ? Adopt(Child(Rec(inDateL1ObjPtr), wType), "date", Rec(inPPDateObjPtr)) : 0;
}

int PPWcxfRec_Add_Name(void* inRec, void* nameObjPtr) { return Adopt(Rec(inRec), "kWCXF_CDL1_Name", Rec(nameObjPtr)); }
int PPWcxfRec_Add_Company(void* inRec, void* companyObjPtr) { return Adopt(Rec(inRec), "kWCXF_CDL1_Company", Rec(companyObjPtr)); }
int PPWcxfRec_Add_Phone(void* inRec, void* phoneObjPtr) { return Adopt(Rec(inRec), "kWCXF_CDL1_Phone", Rec(phoneObjPtr)); }
int PPWcxfRec_Add_Address(void* inRecPtr, void* adsObjPt) { return Adopt(Rec(inRecPtr), "kWCXF_CDL1_Address", Rec(adsObjPt)); }
int PPWcxfRec_Add_Email(void* inRecPtr, void* emailObjPt) { return Adopt(Rec(inRecPtr), "kWCXF_CDL1_Email", Rec(emailObjPt)); }
int PPWcxfRec_Add_URL(void* inRecPtr, void* urlObjPt) { return Adopt(Rec(inRecPtr), "kWCXF_CDL1_URL", Rec(urlObjPt)); }
int PPWcxfRec_Add_IM(void* inRec, void* inIML1ObjPtr) { return Adopt(Rec(inRec), "kWCXF_CDL1_InstantMessage", Rec(inIML1ObjPtr)); }
int PPWcxfRec_Add_Date(void* inRec, void* inDateObjPtr) { return Adopt(Rec(inRec), "kWCXF_CDL1_Date", Rec(inDateObjPtr)); }

}
